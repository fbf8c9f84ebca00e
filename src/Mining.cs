/*
 * Runs a mining facility with five mining slots. FacilityManager holds the per-slot state, tick
 * count and graphics-card count, and each slot moves from Wait to Mining to Complete and back to
 * Wait. Initialize caches both data tables, resets the slot arrays and then runs SetPrice,
 * SetValue and SetUI. Load and LevelUp run the same three calls in that order. MiningTick advances
 * the slots, the start button runs MiningStart or MiningComplete depending on the focused slot's
 * state, and OnCilckPurchaseGC adds cards to the focused slot; each of these ends with SetUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mining : BaseFacility
{
    /// <summary>
    /// Per-slot mining state stored in FacilityManager.Instance._MiningState. SetUI handles only
    /// Wait, Mining and Complete, so a slot in Disable gets no lamp colour or button setup there.
    /// </summary>
    public enum eState
    {
        Wait,
        Mining,
        Complete,
        Disable
    }

    [HideInInspector]
    public Google2u.Facility_Mining _tbFacility_Mining;
    [HideInInspector]
    public Google2u.MiningSub _tbFacility_MiningSub;

    /// <summary>
    /// Row caches for the two tables, indexed by position. Facility rows are read at level-1, and
    /// sub rows at graphics-card count-1.
    /// </summary>
    Google2u.Facility_MiningRow[] _LoadedFacility_Mining;
    Google2u.MiningSubRow[] _LoadedFacility_MiningSub;

    public UIMining _UIMining;

    /// <summary>
    /// The mining slot whose details SetUI shows and whose state the start, complete and purchase
    /// handlers change.
    /// </summary>
    [HideInInspector]
    public int _FocusMiningFacilityIndex;
    [HideInInspector]
    public UIMiningCoin _FocusCoin;

    public override void Initialize()
    {
        _tbFacility_Mining = FacilityManager.Instance._tbMining;
        _tbFacility_MiningSub = FacilityManager.Instance._tbMiningSub;

        _LoadedFacility_Mining = new Google2u.Facility_MiningRow[_tbFacility_Mining.Rows.Count];
        _LoadedFacility_MiningSub = new Google2u.MiningSubRow[_tbFacility_MiningSub.Rows.Count];

        // Every Initialize resets all five slots to Wait, with no ticks and no cards, whatever
        // state they were in before.
        FacilityManager.Instance._MiningState = new eState[5] { eState.Wait, eState.Wait, eState.Wait, eState.Wait, eState.Wait };
        FacilityManager.Instance._MiningTick = new long[5] { 0, 0, 0, 0, 0 };
        FacilityManager.Instance._NumberOfGC = new int[5] { 0, 0, 0, 0, 0 };

        // Each row of the facility table is one level, so the row count is the top level and a
        // level L reads row L-1.
        _MaxLevel = _tbFacility_Mining.Rows.Count;
        _FocusMiningFacilityIndex = 0;

        if (_CurrentFacilityLevel > 0)
            _UIMining._MiningFacilities[_FocusMiningFacilityIndex].OnClickMiningFacility();

        for (int i = 0; i < _LoadedFacility_Mining.Length; i++)
            _LoadedFacility_Mining[i] = _tbFacility_Mining.GetRow((Google2u.Facility_Mining.rowIds)i);

        for (int i = 0; i < _LoadedFacility_MiningSub.Length; i++)
            _LoadedFacility_MiningSub[i] = _tbFacility_MiningSub.GetRow((Google2u.MiningSub.rowIds)i);

        // 시설 값 계산
        if (_CurrentFacilityLevel == 0)
        {
            // At level 0 there are no mining or card slots, and the icon comes from the first row.
            FacilityManager.Instance._GCSlot = 0;
            FacilityManager.Instance._MiningSlot = 0;

            _UIFacilityContent._FacilityIcon.sprite = Resources.Load("UI/Icons/Facility/" + _LoadedFacility_Mining[0]._IconName, typeof(Sprite)) as Sprite;
        }
        else
        {
            // Var1 gives the number of open mining slots and Var2 the most cards one slot can
            // hold.
            FacilityManager.Instance._MiningSlot = (int)_LoadedFacility_Mining[_CurrentFacilityLevel-1]._Var1;
            FacilityManager.Instance._GCSlot = (int)_LoadedFacility_Mining[_CurrentFacilityLevel-1]._Var2;

            _UIFacilityContent._FacilityIcon.sprite = Resources.Load("UI/Icons/Facility/" + _LoadedFacility_Mining[_CurrentFacilityLevel-1]._IconName, typeof(Sprite)) as Sprite;
        }

        // UI 값 계산
        for (int i = 0; i < _UIMining._MiningFacilities.Length; i++)
            _UIMining._MiningFacilities[i]._Index = i;

        // Coin entries are matched to PlayerData's coin holdings by position, so _MiningCoin needs
        // at least as many entries as _CoinHoldings and _LoadedCoinList.
        for (int i = 0; i < _UIMining._MiningCoin.Length; i++)
        {
            _UIMining._MiningCoin[i]._Index = i;
            _UIMining._MiningCoin[i]._Icon.sprite = PlayerData.Instance._CoinHoldings[i]._UICoinContent._CoinIcon.sprite;
        }

        for (int i = 0; i < PlayManager.Instance._LoadedCoinList.Length; i++)
            _UIMining._MiningCoin[i]._CoinCode.text = PlayManager.Instance._LoadedCoinList[i]._Code;

        for (int i = 0; i < PlayerData.Instance._CoinHoldings.Length; i++)
            _UIMining._MiningCoin[i]._LockImage.SetActive(PlayerData.Instance._CoinHoldings[i]._isLock);

        // SetPrice runs before SetValue, so it adds card power using the card counts that
        // Initialize just set to zero.
        SetPrice();
        SetValue();
        SetUI();
    }

    #region Override Functions
    // 시설의 효율값을 리턴하는 함수 
    public override float GetFactor()
    {
        // Level 0 has no row to read, so the factor is 0.
        if(_CurrentFacilityLevel == 0)
            return 0.0f;

        return _LoadedFacility_Mining[_CurrentFacilityLevel-1]._Factor;
    }
    // 시설을 클릭했을 시 일어나는 함수
    public override void OnClickFacility()
    {
        base.OnClickFacility();

        _UIMining.UpdateFacilityInfo(_UIFacilityContent._FacilityName.text, _CurrentFacilityLevel, _CurrentFacilityPurchasingPrice, _CurrentFacilityPowerPrice, _NextFacilityPurchasingPrice, _NextFacilityPowerPrice);
    }
    // 시설을 저장하는 함수
    public override void Save()
    {
        base.Save();
    }
    // 시설 정보를 불러오는 함수
    public override void Load()
    {
        // After base.Load restores the level, prices, slot values and UI are recalculated from it
        // in this order.
        base.Load();
        SetPrice();
        SetValue();
        SetUI();
    }
    // 시설을 업그레이드 하는 함수
    public override void LevelUp()
    {
        base.LevelUp();
        SetPrice();
        SetValue();
        SetUI();
    }
    // 시설의 가격 값을 설정하는 함수
    public override void SetPrice()
    {
        // Adds the power price of each slot's cards. A slot holding n cards uses sub row n-1, and
        // slots with no cards add nothing. For example, counts {2,1,0,0,0} add rows 1 and 0. Each
        // table value is multiplied by 10000 and cut to a long, so 1.25 becomes 12500.
        long gcPowerPrice = 0;

        for (int i = 0; i < FacilityManager.Instance._NumberOfGC.Length; i++)
        {
            if(FacilityManager.Instance._NumberOfGC[i] > 0)
                gcPowerPrice += (long)(_LoadedFacility_MiningSub[FacilityManager.Instance._NumberOfGC[i]-1]._PowerPrice * 10000);
        }

        if (_CurrentFacilityLevel == 0)
        {
            _CurrentFacilityPurchasingPrice = 0;
            _CurrentFacilitySubscriptionPrice = 0;
            _CurrentFacilityPowerPrice = 0;

            // At level 0 nothing is owned, so only the next-level prices are filled, from the
            // first row.
            _NextFacilityPurchasingPrice = (long)(_LoadedFacility_Mining[0]._PurchasingPrice * 10000);
            _NextFacilitySubscriptionPrice = (long)(_LoadedFacility_Mining[0]._SubscriptionPrice * 10000);
            _NextFacilityPowerPrice = (long)(_LoadedFacility_Mining[0]._PowerPrice * 10000);
        }
        else if (_CurrentFacilityLevel == _MaxLevel)
        {
            // At the top level the current prices come from row 9 and the next prices are zero, so
            // the UI shows no further upgrade cost.
            _CurrentFacilityPurchasingPrice = (long)(_LoadedFacility_Mining[9]._PurchasingPrice * 10000);
            _CurrentFacilitySubscriptionPrice = (long)(_LoadedFacility_Mining[9]._SubscriptionPrice * 10000);
            _CurrentFacilityPowerPrice = (long)(_LoadedFacility_Mining[9]._PowerPrice * 10000) + gcPowerPrice;

            _NextFacilityPurchasingPrice = 0;
            _NextFacilitySubscriptionPrice = 0;
            _NextFacilityPowerPrice = 0;
        }
        else
        {
            // In the middle levels the current prices come from row level-1 and the next prices
            // from row level. Card power is added to both power prices, so the shown upgrade cost
            // still includes the cards already bought.
            _CurrentFacilityPurchasingPrice = (long)(_LoadedFacility_Mining[_CurrentFacilityLevel-1]._PurchasingPrice * 10000);
            _CurrentFacilitySubscriptionPrice = (long)(_LoadedFacility_Mining[_CurrentFacilityLevel-1]._SubscriptionPrice * 10000);
            _CurrentFacilityPowerPrice = (long)(_LoadedFacility_Mining[_CurrentFacilityLevel-1]._PowerPrice * 10000) + gcPowerPrice;

            _NextFacilityPurchasingPrice = (long)(_LoadedFacility_Mining[_CurrentFacilityLevel]._PurchasingPrice * 10000);
            _NextFacilitySubscriptionPrice = (long)(_LoadedFacility_Mining[_CurrentFacilityLevel]._SubscriptionPrice * 10000);
            _NextFacilityPowerPrice = (long)(_LoadedFacility_Mining[_CurrentFacilityLevel]._PowerPrice * 10000) + gcPowerPrice;
        }
    }
    // 시설의 변수 값을 설정하는 함수
    public override void SetValue()
    {
        // Sets the slot limits in FacilityManager from the current level's Var1 and Var2.
        if (_CurrentFacilityLevel == 0)
        {
            FacilityManager.Instance._MiningSlot = 0;
            FacilityManager.Instance._GCSlot = 0;
        }
        else
        {
            FacilityManager.Instance._MiningSlot = (int)_LoadedFacility_Mining[_CurrentFacilityLevel-1]._Var1;
            FacilityManager.Instance._GCSlot = (int)_LoadedFacility_Mining[_CurrentFacilityLevel-1]._Var2;

            // Every open mining slot is raised to at least one card. Expected yield and card power
            // index sub row count-1, so a count of 0 would leave no row to read.
            for(int i = 0; i < FacilityManager.Instance._MiningSlot; i++)
            {
                if(FacilityManager.Instance._NumberOfGC[i] < 1)
                    FacilityManager.Instance._NumberOfGC[i] = 1;
            }
        }
    }
    // 시설의 UI를 변경하는 함수
    public override void SetUI()
    {
        if (_CurrentFacilityLevel > 0) 
        {
            // From here on, figures are for the focused slot: its name, the coin it targets and
            // its card count.
            Google2u.Facility_MiningRow row = _LoadedFacility_Mining[_CurrentFacilityLevel-1];

            _UIFacilityContent._FacilityName.text = "코인 채굴 시설";
            _UIFacilityContent._FacilityLevelText.text = string.Format("LV {0}", _CurrentFacilityLevel);
            // The row's _Contents string is a format template filled with Var1 and Var2.
            _UIFacilityContent._FacilityExplain.text = string.Format(row._Contents, row._Var1, row._Var2);

            _UIMining._MiningFacilityNameText.text = _UIMining._MiningFacilities[_FocusMiningFacilityIndex]._MiningFacilityName.text;
            _UIMining._MiningProgressTitleText.text = string.Format("{0} 채굴 진행도", _UIMining._MiningFacilities[_FocusMiningFacilityIndex]._FocusCoinCode);

            // Only a slot that is mining keeps its progress bar, which MiningTick fills. Any other
            // state clears it to zero.
            if (FacilityManager.Instance._MiningState[_FocusMiningFacilityIndex] != eState.Mining)
            {
                _UIMining._MiningProgressBarImage.fillAmount = 0;
                _UIMining._MiningPercentageText.text = "대기중";
            }

            // Expected yield is the Efficiency of sub row count-1 divided by the chosen coin's
            // _MiningCount, cut to an int. For example, Efficiency 100 and _MiningCount 3 give 33.
            if (FacilityManager.Instance._NumberOfGC[_FocusMiningFacilityIndex] > 0)
            {
                for (int i = 0; i < PlayerData.Instance._CoinHoldings.Length; i++)
                {
                    if (PlayerData.Instance._CoinHoldings[i]._CoinIndex == _UIMining._MiningFacilities[_FocusMiningFacilityIndex]._FocusCoinIndex)
                        _UIMining._MiningProspectiveValueText.text = string.Format("예상 채굴량: {0}/주", (int)(_LoadedFacility_MiningSub[FacilityManager.Instance._NumberOfGC[_FocusMiningFacilityIndex] - 1]._Efficiency / PlayerData.Instance._CoinHoldings[i]._MiningCount));
                }
            }

            _UIMining._MiningNumberOfGCText.text = string.Format("X {0}", FacilityManager.Instance._NumberOfGC[_FocusMiningFacilityIndex]);

            // When the slot holds as many cards as _GCSlot allows, no price is shown. Otherwise
            // the price of the next card comes from sub row count: a slot holding 2 cards shows
            // row 2.
            if (FacilityManager.Instance._GCSlot == FacilityManager.Instance._NumberOfGC[_FocusMiningFacilityIndex])
            {
                _UIMining._MiningPurchaseGCText.text = "최고 수량";
                _UIMining._MiningPurchaseGCPriceText.text = "-";
            }
            else
            {
                _UIMining._MiningPurchaseGCText.text = "그래픽카드 구매";
                _UIMining._MiningPurchaseGCPriceText.text = string.Format("가격: {0:#,###}", (long)(_LoadedFacility_MiningSub[FacilityManager.Instance._NumberOfGC[_FocusMiningFacilityIndex]]._PurchasingPrice * 10000));
            }
    
            // Set only while the loop passes the focused slot. Coin selection is then locked only
            // while the focused slot is mining.
            bool isInService = false;

            for (int i = 0; i < _UIMining._MiningFacilities.Length; i++)
            {
                // Slots at or above _MiningSlot are not yet open and get a disabled button and the
                // not-purchased lamp.
                if (i < FacilityManager.Instance._MiningSlot)
                {
                    _UIMining._MiningFacilities[i]._MiningFacilityButton.interactable = true;

                    if (i == _FocusMiningFacilityIndex)
                        _UIMining._NotOpen.SetActive(false);

                    if (FacilityManager.Instance._MiningState[i] == eState.Wait)
                    {
                        _UIMining._MiningFacilities[i]._MiningStateLampImage.color = _UIMining._MiningWaitingLampColor;

                        if (i == _FocusMiningFacilityIndex)
                        {
                            _UIMining._MiningStartButton.interactable = true;
                            _UIMining._MiningStartButtonText.text = "채굴 시작";
                            // Old listeners are removed first, so each SetUI pass leaves one
                            // handler on the shared start button: MiningStart in Wait,
                            // MiningComplete in Complete.
                            _UIMining._MiningStartButton.onClick.RemoveAllListeners();
                            _UIMining._MiningStartButton.onClick.AddListener(() => OnClickMiningStart());

                            _UIMining._MiningPurchaseGCButton.interactable = true;
                            
                            isInService = false;
                        }
                    }
                    else if (FacilityManager.Instance._MiningState[i] == eState.Mining)
                    {
                        _UIMining._MiningFacilities[i]._MiningStateLampImage.color = _UIMining._MiningInServiceLampColor;

                        if (i == _FocusMiningFacilityIndex)
                        {
                            _UIMining._MiningStartButton.interactable = false;
                            _UIMining._MiningStartButtonText.text = "채굴중...";
                            _UIMining._MiningPurchaseGCButton.interactable = false;

                            isInService = true;
                        }
                    }
                    else if (FacilityManager.Instance._MiningState[i] == eState.Complete)
                    {
                        _UIMining._MiningFacilities[i]._MiningStateLampImage.color = _UIMining._MiningCompleteLampColor;

                        if (i == _FocusMiningFacilityIndex)
                        {
                            _UIMining._MiningStartButton.interactable = true;
                            _UIMining._MiningStartButtonText.text = "지갑으로";
                            _UIMining._MiningStartButton.onClick.RemoveAllListeners();
                            _UIMining._MiningStartButton.onClick.AddListener(() => OnClickMiningComplete());

                            for (int j = 0; j < PlayerData.Instance._CoinHoldings.Length; j++)
                            {
                                if(PlayerData.Instance._CoinHoldings[j]._CoinIndex == _UIMining._MiningFacilities[_FocusMiningFacilityIndex]._FocusCoinIndex)
                                    _UIMining._MiningProspectiveValueText.text = string.Format("{0}개 채굴 완료!", (int)(_LoadedFacility_MiningSub[FacilityManager.Instance._NumberOfGC[_FocusMiningFacilityIndex] - 1]._Efficiency / PlayerData.Instance._CoinHoldings[j]._MiningCount));
                            }
                            
                            _UIMining._MiningPurchaseGCButton.interactable = false;

                            isInService = false;
                        }
                    }
                }
                else
                {
                    _UIMining._MiningFacilities[i]._MiningFacilityButton.interactable = false;
                    _UIMining._MiningFacilities[i]._MiningStateLampImage.color = _UIMining._MiningNotYetPurchaseLampColor;
                }
            }

            // Coin choice is blocked during mining so the coin a slot is mining cannot change
            // before MiningComplete pays out.
            for (int i = 0; i < _UIMining._MiningCoin.Length; i++)
            {
                if (isInService)
                    _UIMining._MiningCoin[i]._CoinButton.interactable = false;
                else
                    _UIMining._MiningCoin[i]._CoinButton.interactable = true;
            }
           
            // Only the top level changes the upgrade button. No other branch in SetUI sets it.
            if (_CurrentFacilityLevel == _MaxLevel)
            {
                _UIMining._UpgradeButton.interactable = false;
                _UIMining._UpgradeButtonText.text = "최종 레벨";
            }
        }
        else
        {
            // At level 0 every slot button is disabled, and the not-open panel covers the mining
            // detail area.
            _UIFacilityContent._FacilityName.text = "코인 채굴 시설";
            _UIFacilityContent._FacilityLevelText.text = "LV 0";
            _UIFacilityContent._FacilityExplain.text = "원하는 코인을 채굴할 수 있습니다.";

            for (int i = 0; i < _UIMining._MiningFacilities.Length; i++)
            {
                _UIMining._MiningFacilities[i]._MiningFacilityButton.interactable = false;
                _UIMining._MiningFacilities[i]._MiningStateLampImage.color = _UIMining._MiningNotYetPurchaseLampColor;
            }

            _UIMining._NotOpen.SetActive(true);
        }

        // Lock images are refreshed on every call, because coin lock state can change outside this
        // facility.
        for (int i = 0; i < PlayerData.Instance._CoinHoldings.Length; i++)
            _UIMining._MiningCoin[i]._LockImage.SetActive(PlayerData.Instance._CoinHoldings[i]._isLock);

        _UIMining.UpdateFacilityInfo(_UIFacilityContent._FacilityName.text, _CurrentFacilityLevel, _CurrentFacilityPurchasingPrice, _CurrentFacilityPowerPrice, _NextFacilityPurchasingPrice, _NextFacilityPowerPrice);
    }
    #endregion

    public void MiningStart()
    {
        // Starting requires an owned facility. The focused slot moves to Mining, and MiningTick
        // then picks it up.
        if(_CurrentFacilityLevel == 0)
            return;

        FacilityManager.Instance._MiningState[_FocusMiningFacilityIndex] = eState.Mining;

        SetValue();
        SetUI();
        SoundManager.Instance.PlayGeneralButtonSound();
    }

    public void MiningTick(int tick)
    {
        if(_CurrentFacilityLevel == 0)
            return;

        // Slots are scanned in order and the loop stops at _MiningSlot, so only open slots
        // advance. Ticks add to the slot's stored count.
        for (int i = 0; i < FacilityManager.Instance._MiningTick.Length; i++)
        {
            if(i == FacilityManager.Instance._MiningSlot)
                return;

            if (FacilityManager.Instance._MiningState[i] == eState.Mining)
            {
                FacilityManager.Instance._MiningTick[i] += tick;

                if (_FocusMiningFacilityIndex == i)
                {
                    // Progress is ticks over 10080. For example, 5040 ticks give a fill of 0.5,
                    // shown as "50.00%".
                    _UIMining._MiningProgressBarImage.fillAmount = FacilityManager.Instance._MiningTick[i] / 10080f;
                    _UIMining._MiningPercentageText.text = string.Format("{0:f2}%", _UIMining._MiningProgressBarImage.fillAmount * 100);
                }

                // Completion needs strictly more than 10080 ticks. The count resets to 0 and the
                // slot waits in Complete until the player collects.
                if (FacilityManager.Instance._MiningTick[i] > 10080)
                {
                    FacilityManager.Instance._MiningState[i] = eState.Complete;
                    FacilityManager.Instance._MiningTick[i] = 0;

                    MiningEnd(i);
                }
            }
        }
    }

    public void MiningEnd(int index)
    {
        SetValue();
        SetUI();
    }

    public void MiningComplete(int index)
    {
        // Credits the coin the given slot targets with the same Efficiency / _MiningCount amount
        // that SetUI shows, cut to a long. The slot's card count is left unchanged.
        for (int i = 0; i < PlayerData.Instance._CoinHoldings.Length; i++)
        {
            if (PlayerData.Instance._CoinHoldings[i]._CoinIndex == _UIMining._MiningFacilities[index]._FocusCoinIndex)
            {
                PlayerData.Instance._CoinHoldings[i]._PlayerHoldings += (long)(_LoadedFacility_MiningSub[FacilityManager.Instance._NumberOfGC[index] - 1]._Efficiency / PlayerData.Instance._CoinHoldings[i]._MiningCount);
                PlayerData.Instance._CoinHoldings[i]._UICoinContent._PurchasePrice.gameObject.SetActive(true);
                PlayerData.Instance._CoinHoldings[i]._UICoinContent._DontBuyYet.gameObject.SetActive(false);
            }
        }

        // Returning the slot to Wait lets the player start a new run right away.
        FacilityManager.Instance._MiningState[index] = eState.Wait;

        SetValue();
        SetUI();
    }

    // 채굴 시작 함수
    public void OnClickMiningStart()
    {
        MiningStart();
    }

    // 채굴 완료 함수
    public void OnClickMiningComplete()
    {
        MiningComplete(_FocusMiningFacilityIndex);
    }

    // 그래픽 카드 구매
    public void OnCilckPurchaseGC()
    {
        // A card is bought only if the slot is below _GCSlot and cash covers the price of sub row
        // count. Otherwise only the UI is refreshed.
        if (FacilityManager.Instance._NumberOfGC[_FocusMiningFacilityIndex] < FacilityManager.Instance._GCSlot && PlayerData.Instance._Cash >= (long)(_LoadedFacility_MiningSub[FacilityManager.Instance._NumberOfGC[_FocusMiningFacilityIndex]]._PurchasingPrice * 10000))
        {
            long price = (long)(_LoadedFacility_MiningSub[FacilityManager.Instance._NumberOfGC[_FocusMiningFacilityIndex]]._PurchasingPrice * 10000);

            // The count rises after the price is read, so the next call prices the following row.
            FacilityManager.Instance._NumberOfGC[_FocusMiningFacilityIndex]++;
            PlayerData.Instance._Cash -= price;

            SoundManager.Instance.PlayGeneralButtonSound();
        }

        SetUI();
    }
}
