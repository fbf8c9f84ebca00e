/*
 * Community facility whose level sets FacilityManager's community slot count: 3 at level 0,
 * otherwise the _Var1 of table row level−1. Initialize copies the rows out of FacilityManager's
 * table and takes the row count as _MaxLevel. It then sets the slots and icon for the loaded level
 * and runs the OnClickFacility refresh. Prices, slot count and texts are recomputed together after
 * Load and after LevelUp, and are pushed to the UICommunity panel.
 */
using Google2u;
using UnityEngine;
using UnityEngine.UI;

public class Community : BaseFacility {
    [HideInInspector]
    public Facility_Community _tbFacility_Community;
    /// <summary>
    /// Rows in table order: index i holds the values for level i+1, so level L reads index L−1 and
    /// the next level reads index L.
    /// </summary>
    Facility_CommunityRow[] _LoadedFacility_Community;

    public UICommunity _UICommunity;

    public override void Initialize() {
        _tbFacility_Community = Singleton<FacilityManager>.Instance._tbCommunity;


        _LoadedFacility_Community = new Google2u.Facility_CommunityRow[_tbFacility_Community.Rows.Count];
        // The highest level equals the row count, so 5 rows allow levels 0 to 5.
        _MaxLevel = _tbFacility_Community.Rows.Count;

        for (int i = 0; i < _LoadedFacility_Community.Length; i++) {
            _LoadedFacility_Community[i] = _tbFacility_Community.GetRow((Facility_Community.rowIds)i);
        }

        // Level 0 has no row of its own, so the default slot count and the first row's icon are
        // used.
        if (_CurrentFacilityLevel == 0) {
            Singleton<FacilityManager>.Instance._CommunitySlot = 3;

            _UIFacilityContent._FacilityIcon.sprite = Resources.Load("UI/Icons/Facility/" + _LoadedFacility_Community[0]._IconName,
                                                                     typeof(Sprite)) as Sprite;
        }
        else {
            Singleton<FacilityManager>.Instance._CommunitySlot = (int)_LoadedFacility_Community[_CurrentFacilityLevel - 1]._Var1;

            _UIFacilityContent._FacilityIcon.sprite = Resources.Load("UI/Icons/Facility/" + _LoadedFacility_Community[_CurrentFacilityLevel - 1]._IconName,
                                                                     typeof(Sprite)) as Sprite;
        }

        // Fills in prices and texts now, because the steps above set only the slots and the icon.
        OnClickFacility();
    }

    /// <summary>
    /// Zero before any purchase; otherwise the factor of the row for the current level, so level 1
    /// reads row 0.
    /// </summary>
    public override float GetFactor() {
        if (_CurrentFacilityLevel == 0) {
            return 0f;
        }

        return _LoadedFacility_Community[_CurrentFacilityLevel - 1]._Factor;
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
    
    public override void OnClickFacility() {
        base.OnClickFacility();
        _UICommunity.UpdateFacilityInfo(_UIFacilityContent._FacilityName.text, _CurrentFacilityLevel, _CurrentFacilityPurchasingPrice, _CurrentFacilitySubscriptionPrice,
                                        _NextFacilityPurchasingPrice, _NextFacilitySubscriptionPrice);
    }

    public override void LevelUp() {
        // base.LevelUp has already run SetValue and SetPrice. Repeating them and adding SetUI
        // makes the panel show the new level, and this also runs when the purchase was refused.
        base.LevelUp();
        SetPrice();
        SetValue();
        SetUI();
    }
    
    /// <summary>
    /// Table prices become longs by multiplying by 10000 and truncating, so 1.5 becomes 15000. With
    /// 3 rows, level 0 has current prices of 0 and next prices from row 0. Level 2 has current
    /// prices from row 1 and next from row 2. Level 3, the maximum, has current prices from row 2
    /// and next prices of 0.
    /// </summary>
    public override void SetPrice() {
        if (_CurrentFacilityLevel == 0) {
            _CurrentFacilityPurchasingPrice = 0;
            _CurrentFacilitySubscriptionPrice = 0;
            _CurrentFacilityPowerPrice = 0;

            _NextFacilityPurchasingPrice = (long)(_LoadedFacility_Community[0]._PurchasingPrice * 10000);
            _NextFacilitySubscriptionPrice = (long)(_LoadedFacility_Community[0]._SubscriptionPrice * 10000);
            _NextFacilityPowerPrice = (long)(_LoadedFacility_Community[0]._PowerPrice * 10000);
        }
        else if (_CurrentFacilityLevel == _MaxLevel) {
            _CurrentFacilityPurchasingPrice = (long)(_LoadedFacility_Community[_MaxLevel - 1]._PurchasingPrice * 10000);
            _CurrentFacilitySubscriptionPrice = (long)(_LoadedFacility_Community[_MaxLevel - 1]._SubscriptionPrice * 10000);
            _CurrentFacilityPowerPrice = (long)(_LoadedFacility_Community[_MaxLevel - 1]._PowerPrice * 10000);

            _NextFacilityPurchasingPrice = 0;
            _NextFacilitySubscriptionPrice = 0;
            _NextFacilityPowerPrice = 0;
        }
        else {
            _CurrentFacilityPurchasingPrice = (long)(_LoadedFacility_Community[_CurrentFacilityLevel - 1]._PurchasingPrice * 10000);
            _CurrentFacilitySubscriptionPrice = (long)(_LoadedFacility_Community[_CurrentFacilityLevel - 1]._SubscriptionPrice * 10000);
            _CurrentFacilityPowerPrice = (long)(_LoadedFacility_Community[_CurrentFacilityLevel - 1]._PowerPrice * 10000);

            _NextFacilityPurchasingPrice = (long)(_LoadedFacility_Community[_CurrentFacilityLevel]._PurchasingPrice * 10000);
            _NextFacilitySubscriptionPrice = (long)(_LoadedFacility_Community[_CurrentFacilityLevel]._SubscriptionPrice * 10000);
            _NextFacilityPowerPrice = (long)(_LoadedFacility_Community[_CurrentFacilityLevel]._PowerPrice * 10000);
        }
    }

    public override void SetValue() {
        if (_CurrentFacilityLevel == 0) {
            Singleton<FacilityManager>.Instance._CommunitySlot = 3;
        }
        else {
            Singleton<FacilityManager>.Instance._CommunitySlot = (int)_LoadedFacility_Community[_CurrentFacilityLevel - 1]._Var1;
        }
    }

    public override void SetUI() {
        if (_CurrentFacilityLevel > 0) {
            Facility_CommunityRow row = _LoadedFacility_Community[_CurrentFacilityLevel - 1];
            _UIFacilityContent._FacilityName.text = "정보방";
            _UIFacilityContent._FacilityLevelText.text = string.Format("LV {0}", _CurrentFacilityLevel);
            // The row's _Contents is used as a format string, with _Var1 filling {0} and _Var2
            // filling {1}.
            _UIFacilityContent._FacilityExplain.text = string.Format(row._Contents, row._Var1, row._Var2);

            _UICommunity._CurSlotText.text = string.Format("{0}개", Singleton<FacilityManager>.Instance._CommunitySlot);

            // Reaching the top level disables the upgrade button; nothing in this class turns it
            // back on.
            if (_CurrentFacilityLevel == _MaxLevel) {
                _UICommunity._UpgradeButton.interactable = false;
                _UICommunity._UpgradeButtonText.text = "최종 레벨";
            }
        }
        else {
            // Before any purchase no row applies, so fixed texts are shown and the slot text is
            // left unchanged.
            _UIFacilityContent._FacilityName.text = "정보방";
            _UIFacilityContent._FacilityLevelText.text = "LV 0";
            _UIFacilityContent._FacilityExplain.text = "뉴스의 슬롯이 늘어납니다."; 
        }

        // Runs in both branches, so the panel's price figures match the values SetPrice last
        // stored.
        _UICommunity.UpdateFacilityInfo(_UIFacilityContent._FacilityName.text, _CurrentFacilityLevel, _CurrentFacilityPurchasingPrice, _CurrentFacilitySubscriptionPrice,
                                        _NextFacilityPurchasingPrice, _NextFacilitySubscriptionPrice);
    }
}
