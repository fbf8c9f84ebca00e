/*
 * Writes a facility's name with its level into the panel texts, along with its current and next
 * subscription and power prices.
 */
using UnityEngine.UI;
using UnityEngine;

public class UICommunity : MonoBehaviour
{
    public Text _Name;
    public Text _CurSubscriptionPriceText;
    public Text _CurPowerPriceText;
    public Text _NextSubscriptionPriceText;
    public Text _NextPowerPriceText;
    public Button _UpgradeButton;
    public Text _UpgradeButtonText;

    public Text _CurSlotText;

    // for UI
    public Text[] _NewsSlotTextArray;

    public GameObject _NewNewsMark;

    public void UpdateFacilityInfo(string name, int level, long curSubscriptionPrice, long curPowerPrice, long nextSubscriptionPrice, long nextPowerPrice)
    {
        _Name.text = string.Format("{0} LV.{1}", name, level);
        // A price of zero or below shows as "-". The others get thousands separators, and all
        // except the next subscription price carry the per-week suffix /주.
        _CurSubscriptionPriceText.text = curSubscriptionPrice > 0 ? string.Format("{0:#,###}/주", curSubscriptionPrice) : "-";
        _CurPowerPriceText.text = curPowerPrice > 0 ? string.Format("{0:#,###}/주", curPowerPrice) : "-";
        _NextSubscriptionPriceText.text = nextSubscriptionPrice > 0 ? string.Format("{0:#,###}", nextSubscriptionPrice) : "-";
        _NextPowerPriceText.text = nextPowerPrice > 0 ? string.Format("{0:#,###}/주", nextPowerPrice) : "-";
    }
}
