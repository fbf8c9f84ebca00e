/*
 * Switches the mining panel to this facility. It widens its own button, makes it the focused
 * facility in Mining, restores the coin it last had selected and shows the not-open overlay for
 * locked slots, then refreshes Mining's values and UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMiningFacility : MonoBehaviour
{
    public int _Index;
    public Mining _Mining;
    public UIMining _UIMining;
    [HideInInspector]
    public int _FocusCoinIndex;

    public Text _MiningFacilityName;
    public Image _MiningStateLampImage;
    public Button _MiningFacilityButton;
    [HideInInspector]
    public string _FocusCoinCode = "PTC";

    public void OnClickMiningFacility()
    {
        for (int i = 0; i < _UIMining._MiningFacilities.Length; ++i)
        {
            _UIMining._MiningFacilities[i].GetComponent<RectTransform>().sizeDelta = new Vector2(180f, _UIMining._MiningFacilities[i].GetComponent<RectTransform>().sizeDelta.y);
        }

        // Every button is reset to width 180 first, so this one becomes 200 however often it is
        // clicked.
        GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x + 20f, GetComponent<RectTransform>().sizeDelta.y);

        _Mining._FocusMiningFacilityIndex = _Index;

        for (int i = 0; i < _UIMining._MiningCoin.Length; ++i)
        {
            if (_UIMining._MiningCoin[i]._Index == _FocusCoinIndex)
            {
                _UIMining._MiningCoin[i]._FocusImage.gameObject.SetActive(true);
                _FocusCoinCode = _UIMining._MiningCoin[i]._CoinCode.text;
            }
            else
            {
                _UIMining._MiningCoin[i]._FocusImage.gameObject.SetActive(false);
            }
        }

        // Facility indexes at or above _MiningSlot are locked: with _MiningSlot 2, facilities 0
        // and 1 are open and 2 shows _NotOpen.
        if (_Mining._FocusMiningFacilityIndex >= Singleton<FacilityManager>.Instance._MiningSlot)
        {
            _UIMining._NotOpen.SetActive(true);
        }
        else
        {
            _UIMining._NotOpen.SetActive(false);
        }

        _Mining.SetValue();
        _Mining.SetUI();

        Singleton<SoundManager>.Instance.PlayGeneralButtonSound();
    }
}
