/*
 * Runs the trading robot facility, which invests a share of current cash and returns it with
 * profit after a fixed run. Level rows supply prices and the investment and profit rates, which
 * are written into FacilityManager. SetValue plans amounts from cash, and TradingBotStart deducts
 * them and locks them into the _Definite fields. TradingBotTick advances FacilityManager's counter
 * during a run, and TradingBotEnd pays out the locked amounts. Load and LevelUp call SetPrice,
 * SetValue, then SetUI, since SetUI reads what the first two set.
 */
using Google2u;
using UnityEngine;
using UnityEngine.UI;

public class TradingBot : BaseFacility
{
    // 일러스트레이션 데이터
    [HideInInspector] public Facility_TradingBot _tbFacility_TradingBot;

    // LoadedData
    Facility_TradingBotRow[] _LoadedFacility_TradingBot;

    public UITradingBot _UITradingBot;

    // Value
    public long _InvestmentValue;
    public long _ProfitValue;
    // 실제 거래액
    public long _DefiniteInvestmentValue;
    public long _DefiniteProfitValue;

    public override void Initialize()
    {
        // 데이터 로드
        _tbFacility_TradingBot = FacilityManager.Instance._tbTradingBot;
        _LoadedFacility_TradingBot = new Facility_TradingBotRow[_tbFacility_TradingBot.Rows.Count];
        // Levels therefore range from 0 to Rows.Count.
        _MaxLevel = _tbFacility_TradingBot.Rows.Count;
        for (int i = 0; i < _LoadedFacility_TradingBot.Length; i++)
            _LoadedFacility_TradingBot[i] = _tbFacility_TradingBot.GetRow((Facility_TradingBot.rowIds)i);

        if (_CurrentFacilityLevel == 0)
        {
            FacilityManager.Instance._InvestmentRate = 0.0f;
            FacilityManager.Instance._ProfitRate = 0.0f;
            FacilityManager.Instance._CanTrading = true;

            _UIFacilityContent._FacilityIcon.sprite = Resources.Load("UI/Icons/Facility/" + _LoadedFacility_TradingBot[0]._IconName, typeof(Sprite)) as Sprite;
        }
        else
        {
            FacilityManager.Instance._InvestmentRate = _LoadedFacility_TradingBot[_CurrentFacilityLevel - 1]._Var1;
            FacilityManager.Instance._ProfitRate = _LoadedFacility_TradingBot[_CurrentFacilityLevel - 1]._Var2;
            FacilityManager.Instance._CanTrading = true;

            _UIFacilityContent._FacilityIcon.sprite = Resources.Load("UI/Icons/Facility/" + _LoadedFacility_TradingBot[_CurrentFacilityLevel - 1]._IconName, typeof(Sprite)) as Sprite;
        }
    }

    public override float GetFactor()
    {
        // An unbuilt robot adds 0 to FacilityManager.Reward.
        if (_CurrentFacilityLevel == 0) return 0.0f;
        return _LoadedFacility_TradingBot[_CurrentFacilityLevel - 1]._Factor;
    }

    public override void OnClickFacility()
    {
        base.OnClickFacility();
        _UITradingBot.UpdateFacilityInfo(_UIFacilityContent._FacilityName.text, _CurrentFacilityLevel, _CurrentFacilityPurchasingPrice, _CurrentFacilityPowerPrice, _NextFacilityPurchasingPrice, _NextFacilityPowerPrice);
    }

    public override void Save()
    {
        base.Save();

        Global._StringBuilder.Length = 0;
        // Keys are the UI content object's name plus a field suffix, and Load builds identical
        // keys, so renaming that object changes which saved values are found.
        Global._StringBuilder.Append(_UIFacilityContent.name);
        Global._StringBuilder.Append("_InvestmentValue");
        ES2.Save(_InvestmentValue, Global._StringBuilder.ToString());
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_UIFacilityContent.name);
        Global._StringBuilder.Append("_ProfitValue");
        ES2.Save(_ProfitValue, Global._StringBuilder.ToString());
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_UIFacilityContent.name);
        Global._StringBuilder.Append("_DefiniteInvestmentValue");
        ES2.Save(_DefiniteInvestmentValue, Global._StringBuilder.ToString());
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_UIFacilityContent.name);
        Global._StringBuilder.Append("_DefiniteProfitValue");
        ES2.Save(_DefiniteProfitValue, Global._StringBuilder.ToString());
    }

    public override void Load()
    {
        base.Load();

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_UIFacilityContent.name);
        Global._StringBuilder.Append("_InvestmentValue");
        _InvestmentValue = ES2.Load<long>(Global._StringBuilder.ToString());
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_UIFacilityContent.name);
        Global._StringBuilder.Append("_ProfitValue");
        _ProfitValue = ES2.Load<long>(Global._StringBuilder.ToString());
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_UIFacilityContent.name);
        Global._StringBuilder.Append("_DefiniteInvestmentValue");
        // Saves lacking the _Definite keys fall back to the planned values just loaded. SetValue
        // below then recomputes the planned values from current cash.
        if (ES2.Exists(Global._StringBuilder.ToString()))
            _DefiniteInvestmentValue = ES2.Load<long>(Global._StringBuilder.ToString());
        else
            _DefiniteInvestmentValue = _InvestmentValue;
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_UIFacilityContent.name);
        Global._StringBuilder.Append("_DefiniteProfitValue");
        if (ES2.Exists(Global._StringBuilder.ToString()))
            _DefiniteProfitValue = ES2.Load<long>(Global._StringBuilder.ToString());
        else
            _DefiniteProfitValue = _ProfitValue;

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
        if (_CurrentFacilityLevel == 0)
        {
            _CurrentFacilityPurchasingPrice = 0;
            _CurrentFacilitySubscriptionPrice = 0;
            _CurrentFacilityPowerPrice = 0;

            // Table prices are multiplied by 10000 and truncated, so 1.5 becomes 15,000. At level
            // 0 there is no current cost, and the next prices come from the first row.
            _NextFacilityPurchasingPrice = (long)(_LoadedFacility_TradingBot[0]._PurchasingPrice * 10000);
            _NextFacilitySubscriptionPrice = (long)(_LoadedFacility_TradingBot[0]._SubscriptionPrice * 10000);
            _NextFacilityPowerPrice = (long)(_LoadedFacility_TradingBot[0]._PowerPrice * 10000);
        }
        else if (_CurrentFacilityLevel == _MaxLevel)
        {
            _CurrentFacilityPurchasingPrice = (long)(_LoadedFacility_TradingBot[9]._PurchasingPrice * 10000);
            _CurrentFacilitySubscriptionPrice = (long)(_LoadedFacility_TradingBot[9]._SubscriptionPrice * 10000);
            _CurrentFacilityPowerPrice = (long)(_LoadedFacility_TradingBot[9]._PowerPrice * 10000);

            _NextFacilityPurchasingPrice = 0;
            _NextFacilitySubscriptionPrice = 0;
            _NextFacilityPowerPrice = 0;
        }
        else
        {
            // Middle levels take current prices from row level-1 and next prices from row level;
            // for example, level 3 uses rows 2 and 3.
            _CurrentFacilityPurchasingPrice = (long)(_LoadedFacility_TradingBot[_CurrentFacilityLevel - 1]._PurchasingPrice * 10000);
            _CurrentFacilitySubscriptionPrice = (long)(_LoadedFacility_TradingBot[_CurrentFacilityLevel - 1]._SubscriptionPrice * 10000);
            _CurrentFacilityPowerPrice = (long)(_LoadedFacility_TradingBot[_CurrentFacilityLevel - 1]._PowerPrice * 10000);

            _NextFacilityPurchasingPrice = (long)(_LoadedFacility_TradingBot[_CurrentFacilityLevel]._PurchasingPrice * 10000);
            _NextFacilitySubscriptionPrice = (long)(_LoadedFacility_TradingBot[_CurrentFacilityLevel]._SubscriptionPrice * 10000);
            _NextFacilityPowerPrice = (long)(_LoadedFacility_TradingBot[_CurrentFacilityLevel]._PowerPrice * 10000);
        }
    }

    public override void SetValue()
    {
        if (_CurrentFacilityLevel == 0)
        {
            FacilityManager.Instance._InvestmentRate = 0.0f;
            FacilityManager.Instance._ProfitRate = 0.0f;

            _InvestmentValue = 0;
            _ProfitValue = 0;
        }
        else
        {
            FacilityManager.Instance._InvestmentRate = _LoadedFacility_TradingBot[_CurrentFacilityLevel - 1]._Var1;
            FacilityManager.Instance._ProfitRate = _LoadedFacility_TradingBot[_CurrentFacilityLevel - 1]._Var2;

            // Investment is cash times the rate, and profit is investment times the profit rate.
            // For example, cash 10,000,000 at rates 0.1 and 0.05 gives 1,000,000 and 50,000. Both
            // products are float and truncated, so large cash keeps about seven significant
            // digits.
            _InvestmentValue = (long)(PlayerData.Instance._Cash * FacilityManager.Instance._InvestmentRate);
            _ProfitValue = (long)(_InvestmentValue * FacilityManager.Instance._ProfitRate);
        }
    }

    public override void SetUI()
    {
        if (_CurrentFacilityLevel > 0)
        {
            Facility_TradingBotRow row = _LoadedFacility_TradingBot[_CurrentFacilityLevel - 1];
            _UIFacilityContent._FacilityName.text = "자동 거래 로봇";
            _UIFacilityContent._FacilityLevelText.text = string.Format("LV {0}", _CurrentFacilityLevel);
            // The row text is a format string that receives both rates as percentages, so 0.1
            // shows as 10.
            _UIFacilityContent._FacilityExplain.text = string.Format(row._Contents, row._Var1 * 100, row._Var2 * 100);

            // While idle the panel shows planned amounts and enables start; during a run it shows
            // the locked amounts. The "#,###" format adds thousands separators and prints nothing
            // for 0.
            if (FacilityManager.Instance._CanTrading)
            {
                _UITradingBot._InvestmentValueText.text = string.Format("{0:#,###}", _InvestmentValue);
                _UITradingBot._ProfitValueText.text = string.Format("{0:#,###}", _ProfitValue);

                _UITradingBot._StartButton.interactable = true;
                _UITradingBot._StartButtonValueText.text = string.Format("-{0:#,###}", _InvestmentValue);
                _UITradingBot._StartButtonText.text = "거래 시작";
                _UITradingBot._IsRunText.text = "대기중";
            }
            else
            {
                _UITradingBot._InvestmentValueText.text = string.Format("{0:#,###}", _DefiniteInvestmentValue);
                _UITradingBot._ProfitValueText.text = string.Format("{0:#,###}", _DefiniteProfitValue);
                _UITradingBot._StartButton.interactable = false;
                _UITradingBot._StartButtonText.text = "거래중";
                _UITradingBot._IsRunText.text = "가동중";
            }
        }
        else
        {
            _UIFacilityContent._FacilityName.text = "자동 거래 로봇";
            _UIFacilityContent._FacilityLevelText.text = "LV 0";
            _UIFacilityContent._FacilityExplain.text = "일정 금액을 자동 거래 로봇에게 맡기고 수익을 얻습니다.";

            _UITradingBot._IsRunText.text = "-";
            _UITradingBot._InvestmentValueText.text = "-";
            _UITradingBot._ProfitValueText.text = "-";
            _UITradingBot._StartButtonValueText.text = "-";
            _UITradingBot._StartButtonText.text = "거래 불가";
            _UITradingBot._StartButton.interactable = false;

            if (_CurrentFacilityLevel == _MaxLevel)
            {
                _UITradingBot._UpgradeButton.interactable = false;
                _UITradingBot._UpgradeButtonText.text = "최종 레벨";
            }
        }

        // Runs on both branches so the info panel matches the current prices.
        _UITradingBot.UpdateFacilityInfo(_UIFacilityContent._FacilityName.text, _CurrentFacilityLevel, _CurrentFacilityPurchasingPrice, _CurrentFacilityPowerPrice, _NextFacilityPurchasingPrice, _NextFacilityPowerPrice);
    }

    // Method
    public void TradingBotStart()
    {
        if (_CurrentFacilityLevel == 0)
            return;

        // SetValue runs first so the deducted amount is the share of cash right now. Clearing
        // _CanTrading blocks another start until TradingBotEnd and switches SetUI to the running
        // view.
        SetValue();
        PlayerData.Instance._Cash -= _InvestmentValue;
        _DefiniteInvestmentValue = _InvestmentValue;
        _DefiniteProfitValue = _ProfitValue;
        FacilityManager.Instance._CanTrading = false;

        SetUI();
        SoundManager.Instance.PlayGeneralButtonSound();
    }

    public void TradingBotTick(int tick)
    {
        if (_CurrentFacilityLevel == 0)
            return;

        if (!FacilityManager.Instance._CanTrading)
        {
            // Remaining time is 10080 (7*24*60) minus the counter, shown as days (÷1440) and hours
            // (remainder ÷60) before this tick is added. For example, counter 3000 leaves 7080,
            // shown as 4 days 22 hours. The run ends once the counter passes 10080.
            _UITradingBot._StartButtonValueText.text = string.Format("{0}일 {1}시간 남음", (7 * 24 * 60 - FacilityManager.Instance._TradingTick) / 1440, (7 * 24 * 60 - FacilityManager.Instance._TradingTick) % 1440 / 60);
            FacilityManager.Instance._TradingTick += tick;

            if (FacilityManager.Instance._TradingTick > 7 * 24 * 60)
                TradingBotEnd();
        }
    }

    public void TradingBotEnd()
    {
        // Pays back the locked amounts, not the planned ones. Then it resets the counter and plans
        // new amounts from the increased cash.
        PlayerData.Instance._Cash += _DefiniteInvestmentValue + _DefiniteProfitValue;
        FacilityManager.Instance._CanTrading = true;
        FacilityManager.Instance._TradingTick = 0;

        SetValue();
        SetUI();
    }
}
