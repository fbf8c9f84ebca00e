/*
 * When clicked, clears the highlight on every facility that FacilityManager lists, then moves the
 * focus highlight to this facility row and plays the general button sound.
 */
using UnityEngine.UI;
using UnityEngine;

public class UIFacilityContent : MonoBehaviour
{
    public Image _FacilityIcon;
    public Text _FacilityName;
    public Text _FacilityLevelText;
    public Text _FacilityExplain;
    public Image _FocusImage;

    public void OnClickFacilityContent()
    {
        for (int i = 0; i < Singleton<FacilityManager>.Instance._Facilities.Length; ++i)
        {
            Singleton<FacilityManager>.Instance._Facilities[i]._UIFacilityContent._FocusImage.gameObject.SetActive(false);
        }

        _FocusImage.gameObject.SetActive(true);

        Singleton<SoundManager>.Instance.PlayGeneralButtonSound();
    }
}
