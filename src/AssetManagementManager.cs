/*
 * Tracks the player's loan, home level and this week's income and cost figures, plus a copy of
 * last week's figures. Initialize sets the starting values and refreshes the report, bank and
 * realtor UI. SetProfitPerWeek closes a week by copying the running figures into the _Prev_ fields
 * and starting fresh ones. GetPropertyChange reads only the _Prev_ fields. Save and Load use
 * matching "AM__"-prefixed keys, and PayMoneyBack and HomeLevelUp spend PlayerData cash.
 */
using Google2u;
using UnityEngine;

public class AssetManagementManager : Singleton<AssetManagementManager>
{
    /// <summary>
    /// Rows are indexed directly by _HomeLevel, so level 0 uses row 0. Table _Rent and _Price
    /// values are multiplied by 10000 wherever they become money.
    /// </summary>
    public House _tbHouse;

    public UIWeeklyReport _UIWeeklyReport;
    public UIBank _UIBank;
    public UIRealtor _UIRealtor;

    public UIAssetManagementContent[] _UIAssetManagementContent;

    /// <summary>
    /// Outstanding loan. Weekly interest is derived from it as _LoanAmount * _LoanRate.
    /// </summary>
    public long _LoanAmount;

    [Space(5)]
    [Header("Profit This Week")]
    [Space(5)]
    public long _TradeProfit;
    public long _InterestOnALoan;
    public long _Rent;
    public long _FacilityCost;
    public long _FacilityManagementCost;
    public long _TradeCommission;
    /// <summary>
    /// Holds the closed week's figures, filled by SetProfitPerWeek and read by GetPropertyChange.
    /// </summary>
    [HideInInspector] public long _Prev_TradeProfit;
    [HideInInspector] public long _Prev_InterestOnALoan;
    [HideInInspector] public long _Prev_Rent;
    [HideInInspector] public long _Prev_FacilityCost;
    [HideInInspector] public long _Prev_FacilityManagementCost;
    [HideInInspector] public long _Prev_TradeCommission;

    [Space(5)]
    [Header("Home")]
    [Space(5)]
    public int _HomeLevel;

    [Space(5)]
    [Header("Design Area")]
    [Space(5)]
    public double _LoanRate = 0.0002;

    public void Initialize()
    {
        // A starting loan of 500,000,000 at the default rate of 0.0002 gives interest of 100,000.
        _LoanAmount = 500000000;
        _TradeProfit = 0;
        _Rent = _tbHouse.Rows[_HomeLevel]._Rent * 10000;
        _InterestOnALoan = (long)(_LoanAmount * _LoanRate);
        _FacilityCost = 0;
        _TradeCommission = 0;

        _Prev_TradeProfit = 0;
        // Seeding these means GetPropertyChange already subtracts the starting interest and rent
        // before the first SetProfitPerWeek.
        _Prev_InterestOnALoan = (long)(_LoanAmount * _LoanRate);
        _Prev_Rent = _tbHouse.Rows[_HomeLevel]._Rent * 10000;
        _Prev_FacilityCost = 0;
        _Prev_TradeCommission = 0;

        _UIWeeklyReport.SetValue();
        _UIBank.UIUpdate();
        _UIRealtor.SetUI();
    }

    /// <summary>
    /// Stage 2 raises the loan to 2,000,000,000 at rate 0.0005, giving interest of 1,000,000, and
    /// refreshes the bank UI. Stage 1 sets only the amount, so interest follows at the next
    /// SetProfitPerWeek. Any other stage does nothing.
    /// </summary>
    public void SetLoan(int stage)
    {
        if (stage == 1)
        {
            _LoanAmount = 500000000;
        }
        else if (stage == 2)
        {
            _LoanAmount = 2000000000;
            _LoanRate = 0.0005;
            _InterestOnALoan = (long)(_LoanAmount * _LoanRate);
            _UIBank.UIUpdate();
        }
    }

    public void Save()
    {
        // The shared static builder is cleared before each key, and each key must match the one
        // Load builds. For example, "AM_" plus "_LoanAmount" gives "AM__LoanAmount".
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("AM_");
        Global._StringBuilder.Append("_LoanAmount");
        ES2.Save(_LoanAmount, Global._StringBuilder.ToString());
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("AM_");
        Global._StringBuilder.Append("_TradeProfit");
        ES2.Save(_TradeProfit, Global._StringBuilder.ToString());
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("AM_");
        Global._StringBuilder.Append("_InterestOnALoan");
        ES2.Save(_InterestOnALoan, Global._StringBuilder.ToString());
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("AM_");
        Global._StringBuilder.Append("_Rent");
        ES2.Save(_Rent, Global._StringBuilder.ToString());
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("AM_");
        Global._StringBuilder.Append("_FacilityCost");
        ES2.Save(_FacilityCost, Global._StringBuilder.ToString());
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("AM_");
        Global._StringBuilder.Append("_FacilityManagementCost");
        ES2.Save(_FacilityManagementCost, Global._StringBuilder.ToString());
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("AM_");
        Global._StringBuilder.Append("_TradeCommission");
        ES2.Save(_TradeCommission, Global._StringBuilder.ToString());
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("AM_");
        Global._StringBuilder.Append("_HomeLevel");
        ES2.Save(_HomeLevel, Global._StringBuilder.ToString());
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("AM_");
        Global._StringBuilder.Append("_LoanRate");
        ES2.Save(_LoanRate, Global._StringBuilder.ToString());
    }

    public void Load()
    {
        // The _Prev_ fields are not among the saved keys, so they keep whatever values they held
        // before Load.
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("AM_");
        Global._StringBuilder.Append("_LoanAmount");
        // Only the _LoanRate load checks first whether its key exists, as the trading robot's do;
        // a save without it keeps the Inspector value.
        _LoanAmount = ES2.Load<long>(Global._StringBuilder.ToString());
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("AM_");
        Global._StringBuilder.Append("_TradeProfit");
        _TradeProfit = ES2.Load<long>(Global._StringBuilder.ToString());
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("AM_");
        Global._StringBuilder.Append("_InterestOnALoan");
        _InterestOnALoan = ES2.Load<long>(Global._StringBuilder.ToString());
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("AM_");
        Global._StringBuilder.Append("_Rent");
        _Rent = ES2.Load<long>(Global._StringBuilder.ToString());
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("AM_");
        Global._StringBuilder.Append("_FacilityCost");
        _FacilityCost = ES2.Load<long>(Global._StringBuilder.ToString());
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("AM_");
        Global._StringBuilder.Append("_FacilityManagementCost");
        _FacilityManagementCost = ES2.Load<long>(Global._StringBuilder.ToString());
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("AM_");
        Global._StringBuilder.Append("_TradeCommission");
        _TradeCommission = ES2.Load<long>(Global._StringBuilder.ToString());
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("AM_");
        Global._StringBuilder.Append("_HomeLevel");
        _HomeLevel = ES2.Load<int>(Global._StringBuilder.ToString());
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("AM_");
        Global._StringBuilder.Append("_LoanRate");
        if (ES2.Exists(Global._StringBuilder.ToString()))
            _LoanRate = ES2.Load<double>(Global._StringBuilder.ToString());
    }

    /// <summary>
    /// The running figures are copied before they are reset, so the closed week survives. Interest
    /// is then recomputed from the current loan and rate, and rent from the current home level.
    /// Management cost is FacilityManager's subscription total plus its power total.
    /// </summary>
    public void SetProfitPerWeek()
    {
        _Prev_TradeProfit = _TradeProfit;
        _Prev_InterestOnALoan = _InterestOnALoan;
        _Prev_Rent = _Rent;
        _Prev_FacilityCost = _FacilityCost;
        _Prev_FacilityManagementCost = _FacilityManagementCost;
        _Prev_TradeCommission = _TradeCommission;

        _TradeProfit = 0;
        _InterestOnALoan = (long)(_LoanAmount * _LoanRate);
        _Rent = _tbHouse.Rows[_HomeLevel]._Rent * 10000;
        _FacilityCost = 0;
        _FacilityManagementCost = FacilityManager.Instance.GetTotalSubscriptionPrice() + FacilityManager.Instance.GetTotalPowerPrice();
        _TradeCommission = 0;
    }

    /// <summary>
    /// Returns the closed week's trade profit minus its five costs. For example, profit 1,000,000
    /// with interest 100,000, rent 200,000 and other costs 0 gives 700,000. The result is negative
    /// when costs exceed profit.
    /// </summary>
    public long GetPropertyChange()
    {
        return _Prev_TradeProfit - (_Prev_InterestOnALoan + _Prev_Rent + _Prev_FacilityCost + _Prev_FacilityManagementCost + _Prev_TradeCommission);
    }

    /// <summary>
    /// Cash must cover the requested amount even when the loan is smaller, and then only the
    /// remaining loan is taken. For example, with loan 300,000, amount 500,000 and cash 600,000,
    /// the result is cash 300,000, loan 0 and interest 0. With too little cash nothing happens.
    /// </summary>
    public void PayMoneyBack(int amount)
    {
        if (PlayerData.Instance._Cash >= amount)
        {
            if (_LoanAmount < amount)
            {
                PlayerData.Instance._Cash -= _LoanAmount;
                _LoanAmount = 0;
                _InterestOnALoan = (long)(_LoanAmount * _LoanRate);
            }
            else
            {
                _LoanAmount -= amount;
                _InterestOnALoan = (long)(_LoanAmount * _LoanRate);
                PlayerData.Instance._Cash -= amount;
            }

            SoundManager.Instance.PlayGeneralButtonSound();
        }
    }

    public void HomeLevelUp()
    {
        // 만약 다음 레벨이 존재하고
        if (_HomeLevel < _tbHouse.Rows.Count - 1)
        {
            // 돈이 충분하다면
            if (PlayerData.Instance._Cash >= _tbHouse.Rows[_HomeLevel + 1]._Price * 10000)
            {
                // The level rises before paying, so Rows[_HomeLevel] is the same next-level row
                // whose price was checked. Rent follows the new level only after SetProfitPerWeek
                // runs.
                _HomeLevel += 1;
                PlayerData.Instance._Cash -= _tbHouse.Rows[_HomeLevel]._Price * 10000;
                SoundManager.Instance.PlayGeneralButtonSound();
            }
        }
    }
}
