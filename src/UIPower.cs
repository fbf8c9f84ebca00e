/*
 * Shows the power facility's name with its level and its next purchase price; the price appears as
 * " - " when it is zero or below.
 */
using UnityEngine.UI;
using UnityEngine;

public class UIPower : MonoBehaviour
{
    public Text _Name;
    public Text _NextPurchasePriceText;
    public Button _UpgradeButton;
    public Text _UpgradeButtonText;
    public Text _TotalPowerPriceText;
    public Text _DiscountRateText;
    public Text _CurrentPowerPriceText;

    public void UpdateFacilityInfo(string name, int level, long nextPurchasePrice)
    {
        _Name.text = string.Format("{0} LV.{1}", name, level);
        _NextPurchasePriceText.text = nextPurchasePrice > 0 ? string.Format("{0:#,###}", nextPurchasePrice) : " - ";
    }
}
