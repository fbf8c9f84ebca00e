/*
 * Shows the remaining loan and the weekly interest from AssetManagementManager with thousands
 * separators; under #,### a zero amount formats as an empty string.
 */
using UnityEngine.UI;
using UnityEngine;

public class UIBank : MonoBehaviour
{
    public Text _LoanRemainingValueText;
    public Text _InterestPerWeekValueText;

    public void UIUpdate()
    {
        _LoanRemainingValueText.text = string.Format("{0:#,###}", Singleton<AssetManagementManager>.Instance._LoanAmount);
        _InterestPerWeekValueText.text = string.Format("{0:#,###}", Singleton<AssetManagementManager>.Instance._InterestOnALoan);
    }
}
