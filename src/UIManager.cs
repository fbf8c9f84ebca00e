/*
 * Refreshes the main screen from the PlayerData, PlayManager and FacilityManager singletons.
 * UpdateUIInfo redraws the status, the focused coin, cash, the reward button and prompts, the
 * commission rate and the reset lock, and also stores the current reward amount in PlayManager.
 * UpdateBuySellInfo previews how much cash a buy or a sell at the selected trade-ratio toggle
 * would move.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : Singleton<UIManager>
{
    // Status
    public Text _UITotalProperty;
    public Text _UIProfit;
    public Text _UIProfitPercentage;
    public Text _UIDay;
    public GameObject _UICaution;
    public Text _UITime;

    // Trade
    public Text _UIFocusCoinName;
    public Text _UIHoldings; // 보유량
    public Text _UICash; // 보유 현금
    public Text _MiningCommissionRateValueText;
    public Text _UIBuyValue;
    public Text _UISellValue;
    public Toggle[] _UITradeRatio;

    // Reward
    public Button _UIRewardBtn;
    public Text _UIRewardBtnTime;
    public Text _UIRewardBtnText;
    public Text _UIRewardPriceText;
    public Text _UIGameOverRewardPriceText;

    // Reset
    public Button _UIResetButton;
    public GameObject _UIResetLock;

    // Quit
    public GameObject _UIQuit;

    // Unpause
    public GameObject _UIUnpause;

    public void UpdateUIInfo()
    {
        _UITotalProperty.text = string.Format("{0:#,###}", Singleton<PlayerData>.Instance.GetTotalProperty());
        _UIProfit.text = Singleton<PlayerData>.Instance.GetStringProfitCalculate();
        _UIProfitPercentage.text = Singleton<PlayerData>.Instance.GetStringProfitPercentageCalculate();
        // The day shown wraps _Days into 1..7 within the week: with _Days 9 it is 9 - (8 / 7) * 7
        // = 2. _Time 605 becomes 10시 05분.
        _UIDay.text = string.Format("{0}주 {1}일차 {2:00}시 {3:00}분", Singleton<PlayerData>.Instance._Weeks, Singleton<PlayerData>.Instance._Days - (Singleton<PlayerData>.Instance._Days - 1) / 7 * 7, Singleton<PlayerData>.Instance._Time / 60, Singleton<PlayerData>.Instance._Time % 60);

        // The caution checks the raw _Days against 7, not the wrapped day, so it shows only while
        // _Days is exactly 7.
        if (Singleton<PlayerData>.Instance._Days == 7)
        {
            _UICaution.SetActive(true);
        }
        else
        {
            _UICaution.SetActive(false);
        }

        _UIHoldings.text = string.Format("{0:#,###}", Singleton<PlayManager>.Instance._FocusCoin._PlayerHoldings);
        _UIFocusCoinName.text = string.Format("{0} ({1})", Singleton<PlayManager>.Instance._FocusCoin._CoinName, Singleton<PlayManager>.Instance._FocusCoin._CoinCode);
        _UICash.text = string.Format("{0:#,###}", Singleton<PlayerData>.Instance._Cash);

        // While the reward is unavailable, the timer counts down the running cooldown. In the
        // five-minute one a _RewardTimeSpan of 1:20 shows as 03:39.
        if (Singleton<PlayManager>.Instance._CanReward == true)
        {
            _UIRewardBtn.interactable = true;
            _UIRewardBtnTime.text = "NOW!";
            _UIRewardBtnText.text = "광고 보상 받기";
        }
        else
        {
            _UIRewardBtn.interactable = false;
            _UIRewardBtnTime.text = Singleton<PlayManager>.Instance.GetRewardRemainingTime();
            _UIRewardBtnText.text = "Remaining...";
        }

        // This both writes and reads _RewardPrice, so both reward prompts and PlayManager's value
        // come from the same FacilityManager.Reward() call.
        Singleton<PlayManager>.Instance._RewardPrice = Singleton<FacilityManager>.Instance.Reward();
        _UIRewardPriceText.text = string.Format("지금 광고를 시청하시면 {0:#,###}의 보상을 받습니다.\n\n시청하시겠습니까?", Singleton<PlayManager>.Instance._RewardPrice);
        _UIGameOverRewardPriceText.text = string.Format("지금 광고를 시청하시면 {0:#,###}을 받고 게임을 이어서 할 수 있습니다.\n\n시청하시겠습니까?", Singleton<PlayManager>.Instance._RewardPrice);

        // The commission rate is stored as a fraction: 0.015 shows as 1.50%.
        _MiningCommissionRateValueText.text = string.Format("거래 수수료: {0:f2}%", Singleton<FacilityManager>.Instance._CommissionRate * 100f);

        // Reset stays locked until _Weeks reaches 2.
        if (Singleton<PlayerData>.Instance._Weeks < 2)
        {
            _UIResetButton.interactable = false;
            _UIResetLock.SetActive(true);
        }
        else
        {
            _UIResetButton.interactable = true;
            _UIResetLock.SetActive(false);
        }
    }

    /// <summary>
    /// Previews trade amounts for the focused coin. The buy figure is the cash spent on whole coins
    /// only, and the sell figure is the proceeds after the commission.
    /// </summary>
    public void UpdateBuySellInfo()
    {
        long buyValue = 0;
        long sellValue = 0;
        float commissionRate = Singleton<FacilityManager>.Instance._CommissionRate; // 설비관리자에게 수수료 받아오기

        // The toggles are checked in order and the first one that is on wins. With none on, both
        // values stay 0 and the texts read just "-" and "+".
        if (_UITradeRatio[0].isOn == true)
        {
            // Cash 1,000 at price 300 and 25%: 250 / 300 truncates to 0 coins, so buying costs 0;
            // at 100% it is 3 coins, or 900.
            buyValue = (long)((Singleton<PlayerData>.Instance._Cash * 0.25f) / Singleton<PlayManager>.Instance._FocusCoin._CurrentPrice) * Singleton<PlayManager>.Instance._FocusCoin._CurrentPrice;
            // Holding 10 at price 300 with a 1% commission, selling 25% yields 2.5 * 300 * 0.99 =
            // 742.5, which truncates to 742.
            sellValue = (long)(Singleton<PlayManager>.Instance._FocusCoin._PlayerHoldings * 0.25f * Singleton<PlayManager>.Instance._FocusCoin._CurrentPrice * (1f - commissionRate)); // 실수익률에 수수료 제외
        }
        else if (_UITradeRatio[1].isOn == true)
        {
            buyValue = (long)((Singleton<PlayerData>.Instance._Cash * 0.5f) / Singleton<PlayManager>.Instance._FocusCoin._CurrentPrice) * Singleton<PlayManager>.Instance._FocusCoin._CurrentPrice;
            sellValue = (long)(Singleton<PlayManager>.Instance._FocusCoin._PlayerHoldings * 0.5f * Singleton<PlayManager>.Instance._FocusCoin._CurrentPrice * (1f - commissionRate)); // 실수익률에 수수료 제외
        }
        else if (_UITradeRatio[2].isOn == true)
        {
            buyValue = (long)((Singleton<PlayerData>.Instance._Cash * 0.75f) / Singleton<PlayManager>.Instance._FocusCoin._CurrentPrice) * Singleton<PlayManager>.Instance._FocusCoin._CurrentPrice;
            sellValue = (long)(Singleton<PlayManager>.Instance._FocusCoin._PlayerHoldings * 0.75f * Singleton<PlayManager>.Instance._FocusCoin._CurrentPrice * (1f - commissionRate)); // 실수익률에 수수료 제외
        }
        else if (_UITradeRatio[3].isOn == true)
        {
            // The 100% case divides the longs directly, so the rounding to whole coins happens in
            // integer arithmetic with no float step.
            buyValue = (Singleton<PlayerData>.Instance._Cash / Singleton<PlayManager>.Instance._FocusCoin._CurrentPrice) * Singleton<PlayManager>.Instance._FocusCoin._CurrentPrice;
            sellValue = (long)(Singleton<PlayManager>.Instance._FocusCoin._PlayerHoldings * Singleton<PlayManager>.Instance._FocusCoin._CurrentPrice * (1f - commissionRate)); // 실수익률에 수수료 제외
        }
        else
        {
        }

        _UIBuyValue.text = string.Format("-{0:#,###}", buyValue);
        _UISellValue.text = string.Format("+{0:#,###}", sellValue);
    }
}
