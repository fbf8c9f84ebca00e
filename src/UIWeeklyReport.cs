/*
 * Shows last week's results: SetValue reads the week counter from PlayerData and the stored
 * previous-week totals and property change from AssetManagementManager, formatting each with
 * thousands separators.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIWeeklyReport : MonoBehaviour
{
    public Text _PeriodText;
    public Text _TradeProfitValueText;
    public Text _InterestOnALoanValueText;
    public Text _RentValueText;
    public Text _FacilityCostText;
    public Text _CommissionValueText;
    public Text _PropertyChangeValueText;

    public void SetValue()
    {
        // The report covers the week that just finished, so the label uses one less than the
        // current week count.
        _PeriodText.text = string.Format("{0}주차 리포트", Singleton<PlayerData>.Instance._Weeks - 1);

        _TradeProfitValueText.text = string.Format("{0:#,###}", Singleton<AssetManagementManager>.Instance._Prev_TradeProfit);

        _InterestOnALoanValueText.text = string.Format("{0:#,###}", Singleton<AssetManagementManager>.Instance._Prev_InterestOnALoan);

        _RentValueText.text = string.Format("{0:#,###}", Singleton<AssetManagementManager>.Instance._Prev_Rent);

        _FacilityCostText.text = string.Format("{0:#,###}", Singleton<AssetManagementManager>.Instance._Prev_FacilityCost);

        _CommissionValueText.text = string.Format("{0:#,###}", Singleton<AssetManagementManager>.Instance._Prev_TradeCommission);

        // Positive changes get an explicit plus sign, so 15000 shows as "+15,000"; negatives keep
        // their own minus, as in "-2,000", and 0 renders as an empty string under "#,###".
        _PropertyChangeValueText.text = Singleton<AssetManagementManager>.Instance.GetPropertyChange() > 0 ? string.Format("+{0:#,###}", Singleton<AssetManagementManager>.Instance.GetPropertyChange()) : string.Format("{0:#,###}", Singleton<AssetManagementManager>.Instance.GetPropertyChange());
    }
}
