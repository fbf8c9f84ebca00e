/*
 * Holds the references for the mining panel: facility buttons, coin buttons, lamp colours, and the
 * progress and purchase widgets. UpdateFacilityInfo fills in the facility header.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMining : MonoBehaviour
{
    public Text _Name;
    public Text _CurPowerPriceText;
    public Text _NextPurchasePriceText;
    public Text _NextPowerPriceText;
    public Button _UpgradeButton;
    public Text _UpgradeButtonText;

    /// <summary>
    /// UIMiningCoin reads this array by position using the focused facility index, so each
    /// element's position has to equal its _Index.
    /// </summary>
    public UIMiningFacility[] _MiningFacilities;
    public Color _MiningWaitingLampColor;
    public Color _MiningInServiceLampColor;
    public Color _MiningCompleteLampColor;
    public Color _MiningNotYetPurchaseLampColor;

    public UIMiningCoin[] _MiningCoin;
    public Text _MiningFacilityNameText;
    public Text _MiningProgressTitleText;
    public Text _MiningProspectiveValueText;
    public Image _MiningProgressBarImage;
    public Text _MiningPercentageText;
    public Text _MiningNumberOfGCText;
    public Button _MiningPurchaseGCButton;
    public Text _MiningPurchaseGCText;
    public Text _MiningPurchaseGCPriceText;
    public Button _MiningStartButton;
    public Text _MiningStartButtonText;

    public GameObject _NotOpen;

    public void UpdateFacilityInfo(string name, int level, long curPurchasePrice, long curPowerPrice, long nextPurchasePrice, long nextPowerPrice)
    {
        _Name.text = string.Format("{0} LV.{1}", name, level);
        // Prices of zero or below show a dash, and the next purchase price shows as " - " with
        // spaces. Power prices carry the per-week suffix /주.
        _CurPowerPriceText.text = curPowerPrice > 0 ? string.Format("{0:#,###}/주", curPowerPrice) : "-";
        _NextPurchasePriceText.text = nextPurchasePrice > 0 ? string.Format("{0:#,###}", nextPurchasePrice) : " - ";
        _NextPowerPriceText.text = nextPowerPrice > 0 ? string.Format("{0:#,###}/주", nextPowerPrice) : "-";
    }
}
