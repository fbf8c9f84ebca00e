/*
 * Runs a power-saving facility whose level sets a discount rate in FacilityManager. SetUI adds the
 * current power prices of every facility in FacilityManager._Facilities and shows that total
 * before and after the discount. Load and LevelUp recalculate price, value and UI in that order.
 * Initialize only caches the table rows, sets the rate and sets the icon.
 */
using UnityEngine;

public class Power : BaseFacility
{
    [HideInInspector]
    public Google2u.Facility_Power _tbFacility_Power;

    /// <summary>
    /// Level L reads row L-1, and level 0 reads no row.
    /// </summary>
    Google2u.Facility_PowerRow[] _LoadedFacility_Power;

    public UIPower _UIPower;

    public override void Initialize()
    {
        _tbFacility_Power = FacilityManager.Instance._tbPower;
        _LoadedFacility_Power = new Google2u.Facility_PowerRow[_tbFacility_Power.Rows.Count];

        // The row count is the top level.
        _MaxLevel = _tbFacility_Power.Rows.Count;

        for (int i = 0; i < _LoadedFacility_Power.Length; i++)
            _LoadedFacility_Power[i] = _tbFacility_Power.GetRow((Google2u.Facility_Power.rowIds)i);

        // The discount rate is Var1 of the current level's row, or 0 when nothing is owned.
        if (_CurrentFacilityLevel == 0)
        {
            FacilityManager.Instance._DiscountRate = 0.0f;
            _UIFacilityContent._FacilityIcon.sprite = Resources.Load("UI/Icons/Facility/" + _LoadedFacility_Power[0]._IconName, typeof(Sprite)) as Sprite;
        }
        else
        {
            FacilityManager.Instance._DiscountRate = _LoadedFacility_Power[_CurrentFacilityLevel-1]._Var1;
            _UIFacilityContent._FacilityIcon.sprite = Resources.Load("UI/Icons/Facility/" + _LoadedFacility_Power[_CurrentFacilityLevel-1]._IconName, typeof(Sprite)) as Sprite;
        }
    }

    #region Override Functions
    public override float GetFactor()
    {
        // Level 0 has no row to read, so the factor is 0.
        if(_CurrentFacilityLevel == 0)
            return 0.0f;

        return _LoadedFacility_Power[_CurrentFacilityLevel-1]._Factor;
    }

    public override void OnClickFacility()
    {
        base.OnClickFacility();

        // The info panel gets only the name, the level and the next purchase price.
        _UIPower.UpdateFacilityInfo(_UIFacilityContent._FacilityName.text, _CurrentFacilityLevel, _NextFacilityPurchasingPrice);
    }

    public override void Save()
    {
        base.Save();
    }

    public override void Load()
    {
        // Recalculating after base.Load restores the level keeps the prices and discount in line
        // with it.
        base.Load();
        SetPrice();
        SetValue();
        SetUI();
    }

    public override void LevelUp()
    {
        base.LevelUp();
        SetPrice();
        SetValue();
        SetUI();
    }

    public override void SetPrice()
    {
        // All values are table figures times 10000, cut to a long. Level 0 fills only the next
        // prices, from the first row.
        if (_CurrentFacilityLevel == 0)
        {
            _CurrentFacilityPurchasingPrice = 0;
            _CurrentFacilitySubscriptionPrice = 0;
            _CurrentFacilityPowerPrice = 0;

            _NextFacilityPurchasingPrice = (long)(_LoadedFacility_Power[0]._PurchasingPrice * 10000);
            _NextFacilitySubscriptionPrice = (long)(_LoadedFacility_Power[0]._SubscriptionPrice * 10000);
            _NextFacilityPowerPrice = (long)(_LoadedFacility_Power[0]._PowerPrice * 10000);
        }
        else if (_CurrentFacilityLevel == _MaxLevel)
        {
            // At the top level the current prices come from row 9 and the next prices are zero.
            _CurrentFacilityPurchasingPrice = (long)(_LoadedFacility_Power[9]._PurchasingPrice * 10000);
            _CurrentFacilitySubscriptionPrice = (long)(_LoadedFacility_Power[9]._SubscriptionPrice * 10000);
            _CurrentFacilityPowerPrice = (long)(_LoadedFacility_Power[9]._PowerPrice * 10000);

            _NextFacilityPurchasingPrice = 0;
            _NextFacilitySubscriptionPrice = 0;
            _NextFacilityPowerPrice = 0;
        }
        else
        {
            _CurrentFacilityPurchasingPrice = (long)(_LoadedFacility_Power[_CurrentFacilityLevel-1]._PurchasingPrice * 10000);
            _CurrentFacilitySubscriptionPrice = (long)(_LoadedFacility_Power[_CurrentFacilityLevel-1]._SubscriptionPrice * 10000);
            _CurrentFacilityPowerPrice = (long)(_LoadedFacility_Power[_CurrentFacilityLevel-1]._PowerPrice * 10000);

            // The next-level prices come from row level, one past the current row.
            _NextFacilityPurchasingPrice = (long)(_LoadedFacility_Power[_CurrentFacilityLevel]._PurchasingPrice * 10000);
            _NextFacilitySubscriptionPrice = (long)(_LoadedFacility_Power[_CurrentFacilityLevel]._SubscriptionPrice * 10000);
            _NextFacilityPowerPrice = (long)(_LoadedFacility_Power[_CurrentFacilityLevel]._PowerPrice * 10000);
        }
    }

    public override void SetValue()
    {
        // Mining's SetPrice does not read this rate. Only SetUI here applies it.
        if (_CurrentFacilityLevel == 0)
        {
            FacilityManager.Instance._DiscountRate = 0.0f;
        }
        else
        {
            FacilityManager.Instance._DiscountRate = _LoadedFacility_Power[_CurrentFacilityLevel-1]._Var1;
        }
    }

    public override void SetUI()
    {
        // Adds the stored _CurrentFacilityPowerPrice of every facility, including this one. Each
        // value is as of that facility's last SetPrice.
        long totalPower = 0;

        for (int i = 0; i < FacilityManager.Instance._Facilities.Length; i++)
        {
            totalPower += FacilityManager.Instance._Facilities[i]._CurrentFacilityPowerPrice;
        }

        if (_CurrentFacilityLevel > 0) 
        {
            Google2u.Facility_PowerRow row = _LoadedFacility_Power[_CurrentFacilityLevel-1];

            _UIFacilityContent._FacilityName.text = "절전 설비";
            _UIFacilityContent._FacilityLevelText.text = string.Format("LV {0}", _CurrentFacilityLevel);
            // Var1 is shown as a whole percent, so 0.15 fills the template with 15.
            _UIFacilityContent._FacilityExplain.text = string.Format(row._Contents, (int)(row._Var1 * 100) );
         
            _UIPower._TotalPowerPriceText.text = string.Format("{0}", totalPower);
            _UIPower._DiscountRateText.text = string.Format("{0:f1}%", FacilityManager.Instance._DiscountRate * 100);
            // Discounted power is the total times (1 - rate), cut to a long. For example, a total
            // of 50000 at a rate of 0.2 shows 40000.
            _UIPower._CurrentPowerPriceText.text = string.Format("{0}", (long)(totalPower * (1d - FacilityManager.Instance._DiscountRate)));
        
            if (_CurrentFacilityLevel == _MaxLevel)
            {
                _UIPower._UpgradeButton.interactable = false;
                _UIPower._UpgradeButtonText.text = "최종 레벨";
            }
        }
        else
        {
            _UIFacilityContent._FacilityName.text = "절전 설비";
            _UIFacilityContent._FacilityLevelText.text = "LV 0";
            _UIFacilityContent._FacilityExplain.text = "설비의 전기세가 감소합니다.";

            _UIPower._TotalPowerPriceText.text = string.Format("{0}", totalPower);
            _UIPower._DiscountRateText.text = "-";
            // With no discount, the current figure is copied from the total text.
            _UIPower._CurrentPowerPriceText.text = _UIPower._TotalPowerPriceText.text;
        }

        _UIPower.UpdateFacilityInfo(_UIFacilityContent._FacilityName.text, _CurrentFacilityLevel, _NextFacilityPurchasingPrice);
    }
    #endregion
}
