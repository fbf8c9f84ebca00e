/*
 * Fills the credit-rating panel with the facility name, its level and up to three prices.
 */
using UnityEngine.UI;
using UnityEngine;

public class UICreditRating : MonoBehaviour
{
    public Text _Name;
    public Text _CurSubscriptionPriceText;
    public Text _NextPurchasePriceText;
    public Text _NextSubscriptionPriceText;
    public Button _UpgradeButton;
    public Text _UpgradeButtonText;
    public Text _CommissionText;

    public void UpdateFacilityInfo(string name, int level, long curSubscriptionPrice, long curPowerPrice, long nextSubscriptionPrice, long nextPowerPrice)
    {
        _Name.text = string.Format("{0} LV.{1}", name, level);
        // Prices of zero or below show as "-". nextSubscriptionPrice fills _NextPurchasePriceText
        // with no suffix, and nextPowerPrice fills _NextSubscriptionPriceText with /주.
        _CurSubscriptionPriceText.text = curSubscriptionPrice > 0 ? string.Format("{0:#,###}/주", curSubscriptionPrice) : "-";
        _NextPurchasePriceText.text = nextSubscriptionPrice > 0 ? string.Format("{0:#,###}", nextSubscriptionPrice) : "-";
        _NextSubscriptionPriceText.text = nextPowerPrice > 0 ? string.Format("{0:#,###}/주", nextPowerPrice) : "-";
    }
}
