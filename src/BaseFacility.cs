/*
 * Holds the level and the current and next-level purchase, subscription and power prices that
 * every facility shares, plus the purchase flow. LevelUp spends player cash on the next level and
 * adds that price to the facility cost total. It then refreshes values and prices and recomputes
 * the management cost from FacilityManager's totals. Subclasses fill in SetPrice, SetValue and
 * SetUI, which OnClickFacility runs in that order. Save and Load persist only the level, under a
 * key built from the UI content object's name.
 */
using UnityEngine;

public class BaseFacility : MonoBehaviour {
    public UIFacilityContent _UIFacilityContent;

    public GameObject _FacilityPanel;

    public int          _CurrentFacilityLevel;

    public long   _CurrentFacilityPurchasingPrice;

    public long   _CurrentFacilitySubscriptionPrice;

    public long   _CurrentFacilityPowerPrice;

    public long   _NextFacilityPurchasingPrice;

    public long   _NextFacilitySubscriptionPrice;

    public long   _NextFacilityPowerPrice;

    public long    _MaxLevel;

    public virtual void Initialize() {
        _CurrentFacilityLevel = 0;
    }

    public virtual float GetFactor() {
        return 0f;
    }

    public virtual void LevelUp() {
        // Does nothing when the level already equals _MaxLevel or cash is short of the next price;
        // cash exactly equal to the price is enough and leaves 0.
        if (_CurrentFacilityLevel < _MaxLevel && Singleton<PlayerData>.Instance._Cash >= _NextFacilityPurchasingPrice) {
            Singleton<PlayerData>.Instance._Cash -= _NextFacilityPurchasingPrice;
            Singleton<AssetManagementManager>.Instance._FacilityCost += _NextFacilityPurchasingPrice;
            _CurrentFacilityLevel++;
            // The management cost takes the new level's prices, including the power of the cards
            // that SetValue hands to newly opened mining slots.
            SetValue();
            SetPrice();
            Singleton<AssetManagementManager>.Instance._FacilityManagementCost = Singleton<FacilityManager>.Instance.GetTotalSubscriptionPrice() + Singleton<FacilityManager>.Instance.GetTotalPowerPrice();

            Singleton<SoundManager>.Instance.PlayUpgradeButtonSound();
        }
    }

    public virtual void Save() {
        // Clears the shared builder before reuse, so the key carries no leftover text from an
        // earlier caller.
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_UIFacilityContent.name);
        Global._StringBuilder.Append("_CurrentFacilityLevel");
        ES2.Save(_CurrentFacilityLevel, Global._StringBuilder.ToString());
    }

    public virtual void Load() {
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_UIFacilityContent.name);
        Global._StringBuilder.Append("_CurrentFacilityLevel");
        _CurrentFacilityLevel = ES2.Load<int>(Global._StringBuilder.ToString());
    }

    public void SetLevel(int level) {
        _CurrentFacilityLevel = level;
    }

    public virtual void OnClickFacility() {
        SetPrice();
        SetValue();
        SetUI();
    }
    
    public virtual void SetPrice() { }
    public virtual void SetUI() { }
    public virtual void SetValue() { }
}
