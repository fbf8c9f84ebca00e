/*
 * Formats one trading bot's name, level and costs into its text fields; UpdateFacilityInfo writes
 * only the name and cost fields and leaves the run, profit and button fields as they are.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITradingBot : MonoBehaviour 
{
    public Text _Name;
    public Text _CurPowerPriceText;   // 현재 운영비
    public Text _NextPurchasePriceText; // 업그레이드 구매 비용
    public Text _NextPowerPriceText;  // 업그레이드 후 운영비

    public Button _UpgradeButton;
    public Text _UpgradeButtonText;

    public Text _IsRunText;
    public Text _InvestmentValueText;
    public Text _ProfitValueText;

    public Button _StartButton;
    public Text _StartButtonValueText;
    public Text _StartButtonText;

    public void UpdateFacilityInfo(string name, int level, long curPurchasePrice, long curPowerPrice, long nextPurchasePrice, long nextPowerPrice)
    {
        _Name.text = string.Format("{0} LV.{1}", name, level);
        // Zero or negative amounts show "-" instead of a number, which also keeps "#,###" from
        // printing nothing for 0; weekly costs get a "/주" suffix.
        _CurPowerPriceText.text = curPowerPrice > 0 ? string.Format("{0:#,###}/주", curPowerPrice) : "-";
        _NextPurchasePriceText.text = nextPurchasePrice > 0 ? string.Format("{0:#,###}", nextPurchasePrice) : "-";
        _NextPowerPriceText.text = nextPowerPrice > 0 ? string.Format("{0:#,###}/주", nextPowerPrice) : "-";
    }
}
