/*
 * Credit rating facility whose level sets FacilityManager's commission rate: 0.03 at level 0,
 * otherwise the _Var2 of table row level−1. Initialize copies the rows, takes the row count as
 * _MaxLevel, and sets the rate and icon for the loaded level. Unlike Community, it does not
 * refresh prices or texts itself, so SetPrice and SetUI wait for Load, LevelUp or OnClickFacility.
 * Its texts show rates as percentages on the UICreditRating panel.
 */
using Google2u;
using UnityEngine;

public class CreditRating : BaseFacility {
    [HideInInspector]
    public Facility_CreditRating _tbFacility_CreditRating;
    /// <summary>
    /// Row i holds the values for level i+1, so level L reads index L−1 and the next level reads
    /// index L.
    /// </summary>
    Facility_CreditRatingRow[] _LoadedFacility_CreditRating;

    public UICreditRating _UICreditRating;

    public override void Initialize() {
        _tbFacility_CreditRating = Singleton<FacilityManager>.Instance._tbCreditRating;


        _LoadedFacility_CreditRating = new Google2u.Facility_CreditRatingRow[_tbFacility_CreditRating.Rows.Count];
        // The row count is the top level, so a level equal to it has no next row.
        _MaxLevel = _tbFacility_CreditRating.Rows.Count;

        for (int i = 0; i < _LoadedFacility_CreditRating.Length; i++) {
            _LoadedFacility_CreditRating[i] = _tbFacility_CreditRating.GetRow((Facility_CreditRating.rowIds)i);
        }

        if (_CurrentFacilityLevel == 0) {
            // Before any purchase the rate is the fixed default of 0.03, which is shown as 3.00%.
            Singleton<FacilityManager>.Instance._CommissionRate = 0.03f;

            _UIFacilityContent._FacilityIcon.sprite = Resources.Load("UI/Icons/Facility/" + _LoadedFacility_CreditRating[0]._IconName,
                                                                     typeof(Sprite)) as Sprite;
        }
        else {
            Singleton<FacilityManager>.Instance._CommissionRate = _LoadedFacility_CreditRating[_CurrentFacilityLevel - 1]._Var2;

            _UIFacilityContent._FacilityIcon.sprite = Resources.Load("UI/Icons/Facility/" + _LoadedFacility_CreditRating[_CurrentFacilityLevel - 1]._IconName,
                                                                     typeof(Sprite)) as Sprite;
        }
    }

    /// <summary>
    /// Zero until the first purchase; otherwise the factor of the current level's row.
    /// </summary>
    public override float GetFactor() {
        if (_CurrentFacilityLevel == 0) {
            return 0f;
        }

        return _LoadedFacility_CreditRating[_CurrentFacilityLevel - 1]._Factor;
    }

    public override void OnClickFacility() {
        base.OnClickFacility();
        _UICreditRating.UpdateFacilityInfo(_UIFacilityContent._FacilityName.text, _CurrentFacilityLevel, _CurrentFacilityPurchasingPrice, _CurrentFacilitySubscriptionPrice,
                                           _NextFacilityPurchasingPrice, _NextFacilitySubscriptionPrice);
    }

    public override void Save() {
        base.Save();
    }

    public override void Load() {
        base.Load();
        SetPrice();
        SetValue();
        SetUI();
    }

    public override void LevelUp() {
        // base.LevelUp has already refreshed the value and prices. This repeat adds SetUI, and it
        // also runs after a refused purchase.
        base.LevelUp();
        SetPrice();
        SetValue();
        SetUI();
    }
    
    /// <summary>
    /// Stores table prices times 10000, truncated to long, so 0.25 becomes 2500. Level 0 has
    /// current prices of zero and next prices from row 0. A middle level L takes current prices
    /// from row L−1 and next prices from row L.
    /// </summary>
    public override void SetPrice() {
        if (_CurrentFacilityLevel == 0) {
            _CurrentFacilityPurchasingPrice = 0;
            _CurrentFacilitySubscriptionPrice = 0;
            _CurrentFacilityPowerPrice = 0;

            _NextFacilityPurchasingPrice = (long)(_LoadedFacility_CreditRating[0]._PurchasingPrice * 10000);
            _NextFacilitySubscriptionPrice = (long)(_LoadedFacility_CreditRating[0]._SubscriptionPrice * 10000);
            _NextFacilityPowerPrice = (long)(_LoadedFacility_CreditRating[0]._PowerPrice * 10000);
        }
        else if (_CurrentFacilityLevel == _MaxLevel) {
            _CurrentFacilityPurchasingPrice = (long)(_LoadedFacility_CreditRating[9]._PurchasingPrice * 10000);
            _CurrentFacilitySubscriptionPrice = (long)(_LoadedFacility_CreditRating[9]._SubscriptionPrice * 10000);
            _CurrentFacilityPowerPrice = (long)(_LoadedFacility_CreditRating[9]._PowerPrice * 10000);

            // At the top level the next prices are zeroed, so no further cost is reported.
            _NextFacilityPurchasingPrice = 0;
            _NextFacilitySubscriptionPrice = 0;
            _NextFacilityPowerPrice = 0;
        }
        else {
            _CurrentFacilityPurchasingPrice = (long)(_LoadedFacility_CreditRating[_CurrentFacilityLevel - 1]._PurchasingPrice * 10000);
            _CurrentFacilitySubscriptionPrice = (long)(_LoadedFacility_CreditRating[_CurrentFacilityLevel - 1]._SubscriptionPrice * 10000);
            _CurrentFacilityPowerPrice = (long)(_LoadedFacility_CreditRating[_CurrentFacilityLevel - 1]._PowerPrice * 10000);

            _NextFacilityPurchasingPrice = (long)(_LoadedFacility_CreditRating[_CurrentFacilityLevel]._PurchasingPrice * 10000);
            _NextFacilitySubscriptionPrice = (long)(_LoadedFacility_CreditRating[_CurrentFacilityLevel]._SubscriptionPrice * 10000);
            _NextFacilityPowerPrice = (long)(_LoadedFacility_CreditRating[_CurrentFacilityLevel]._PowerPrice * 10000);
        }
    }

    public override void SetValue() {
        if (_CurrentFacilityLevel == 0) {
            Singleton<FacilityManager>.Instance._CommissionRate = 0.03f;
        }
        else {
            // _Var2 is read as a fraction, such as 0.025 for a 2.5% commission.
            Singleton<FacilityManager>.Instance._CommissionRate = _LoadedFacility_CreditRating[_CurrentFacilityLevel - 1]._Var2;
        }
    }

    public override void SetUI() {
        if (_CurrentFacilityLevel > 0) {
            Facility_CreditRatingRow row = _LoadedFacility_CreditRating[_CurrentFacilityLevel - 1];
            _UIFacilityContent._FacilityName.text = "거래 등급";
            _UIFacilityContent._FacilityLevelText.text = string.Format("LV {0}", _CurrentFacilityLevel);
            // _Var1 and _Var2 are fractions, so both are scaled by 100 before they fill the row's
            // _Contents format string.
            _UIFacilityContent._FacilityExplain.text = string.Format(row._Contents, row._Var1 * 100, row._Var2 * 100);

            // {0:f2} gives two decimals, so a rate of 0.025 shows as 2.50%.
            _UICreditRating._CommissionText.text = string.Format("{0:f2}%", Singleton<FacilityManager>.Instance._CommissionRate * 100);

            if (_CurrentFacilityLevel == _MaxLevel) {
                _UICreditRating._UpgradeButton.interactable = false;
                _UICreditRating._UpgradeButtonText.text = "최종 레벨";
            }
        }
        else {
            _UIFacilityContent._FacilityName.text = "거래 등급";
            _UIFacilityContent._FacilityLevelText.text = "LV 0";
            _UIFacilityContent._FacilityExplain.text = "거래소의 수수료가 감소합니다.";

            // Reads the rate FacilityManager holds now, so SetValue must run first for the level-0
            // default to show.
            _UICreditRating._CommissionText.text = string.Format("{0:f2}%", Singleton<FacilityManager>.Instance._CommissionRate * 100);
        }

        // Sends the same figures that OnClickFacility sends to the panel.
        _UICreditRating.UpdateFacilityInfo(_UIFacilityContent._FacilityName.text, _CurrentFacilityLevel, _CurrentFacilityPurchasingPrice, _CurrentFacilitySubscriptionPrice,
                                           _NextFacilityPurchasingPrice, _NextFacilitySubscriptionPrice);
    }
}
