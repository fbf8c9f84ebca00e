/*
 * Selects a coin for the focused mining facility. It moves the coin focus highlight here, points
 * Mining's _FocusCoin at this button and records this coin's index and code on the focused
 * facility. It then runs Mining.SetValue and SetUI, so both see the new choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMiningCoin : MonoBehaviour
{
    public Mining _Mining;
    public UIMining _UIMining;

    public int _Index;
    public Image _Icon;
    public Text _CoinCode;
    public Image _FocusImage;
    public GameObject _LockImage;
    public Button _CoinButton;

    public void OnClickMiningCoin()
    {
        for (int i = 0; i < _UIMining._MiningCoin.Length; ++i)
        {
            _UIMining._MiningCoin[i]._FocusImage.gameObject.SetActive(false);
        }

        _FocusImage.gameObject.SetActive(true);

        _Mining._FocusCoin = this;

        for (int i = 0; i < _UIMining._MiningFacilities.Length; ++i)
        {
            if (_UIMining._MiningFacilities[i]._Index == _Mining._FocusMiningFacilityIndex)
            {
                _UIMining._MiningFacilities[i]._FocusCoinIndex = _Index;
            }
        }

        _UIMining._MiningFacilities[_Mining._FocusMiningFacilityIndex]._FocusCoinCode = _CoinCode.text;

        _Mining.SetValue();
        _Mining.SetUI();

        Singleton<SoundManager>.Instance.PlayGeneralButtonSound();
    }
}
