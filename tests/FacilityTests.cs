/*
 * Drives a fresh game through the Play helpers and StandIn.Host and checks the facility screen by
 * reading singleton fields and shown texts. Each test starts with Play.NewGame and opens the
 * facility tab before clicking. Host.Click returns a refusal string such as "X: not interactable",
 * which the tests compare to prove a button is closed. Tests that wait call Host.RunFrame in a
 * loop until a state field flips, so they run as many 100 ms frames as the game needs.
 */
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// Selecting and upgrading the five facilities, the trading bot's week and mining.
/// </summary>
public class FacilityTests
{
    /// <summary>
    /// Selects the facility, asserts its panel is shown, then presses its upgrade button, so a
    /// click on the wrong facility fails at the panel check rather than later.
    /// </summary>
    private static void Upgrade(string facility)
    {
        Play.Click("Facility_" + facility);
        Assert.True(Play.Shown(facility + "Panel"));
        Play.Click(facility + "Upgrade");
    }

    [Fact]
    public void EachUpgradeChargesItsPriceAndTakesEffect()
    {
        Play.NewGame();
        Play.Click("FacilityTab");
        FacilityManager facilities = Singleton<FacilityManager>.Instance;
        PlayerData player = Singleton<PlayerData>.Instance;

        // Selecting Power focuses _Facilities[4] and leaves the Community panel closed; Community
        // is _Facilities[0], as the level text read below shows.
        Play.Click("Facility_Power");
        Assert.Equal(0f, facilities._DiscountRate);
        Assert.False(Play.Shown("CommunityPanel"));
        Assert.Same(facilities._Facilities[4], Singleton<PlayManager>.Instance._FocusFacility);
        Assert.True(facilities._Facilities[4]._UIFacilityContent._FocusImage.gameObject.activeSelf);
        Assert.False(facilities._Facilities[0]._UIFacilityContent._FocusImage.gameObject.activeSelf);

        long cash = player._Cash;
        // The expected cash drop is 300,000 for Community, and the slot count 4 and text "4개" show
        // its first upgrade level.
        Upgrade("Community");
        Assert.Equal(cash - 300000, player._Cash);
        Assert.Equal(4, facilities._CommunitySlot);
        Assert.Equal("4개", Play.Text("_CurSlotText"));
        Assert.Equal("LV 1", facilities._Facilities[0]._UIFacilityContent._FacilityLevelText.text);
        Assert.Equal(10000, Singleton<AssetManagementManager>.Instance._FacilityManagementCost);

        // 0.028 is 0.002 below the 0.03 rate that MarketTests uses, and both texts show it with
        // two decimals as "2.80%".
        Upgrade("CreditRating");
        Assert.Equal(0.028f, facilities._CommissionRate);
        Assert.Equal("2.80%", Play.Text("_CommissionText"));
        Assert.Equal("거래 수수료: 2.80%", Play.Text("_MiningCommissionRateValueText"));

        Upgrade("TradingBot");
        // _ProfitRate 0.02 is the 1/50 that the trading bot test uses as profit = stake / 50.
        Assert.Equal(0.1f, facilities._InvestmentRate);
        Assert.Equal(0.02f, facilities._ProfitRate);

        // After one Mining upgrade there is one mining slot, the GC cap is 3 and slot 0 starts
        // with one GC; the mining test builds on these numbers.
        Upgrade("Mining");
        Assert.Equal(1, facilities._MiningSlot);
        Assert.Equal(3, facilities._GCSlot);
        Assert.Equal(1, facilities._NumberOfGC[0]);

        Upgrade("Power");
        Assert.Equal(0.05f, facilities._DiscountRate);
        Assert.Equal("5.0%", Play.Text("_DiscountRateText"));
        // Assumes a starting cash of 3,000,000 and subtracts the five prices in upgrade order:
        // 300,000, 400,000, 500,000, 500,000 and 300,000, which leaves 1,000,000.
        Assert.Equal(3000000 - 300000 - 400000 - 500000 - 500000 - 300000, player._Cash);
        Assert.Equal(10000 + 10000, facilities.GetTotalSubscriptionPrice());

        // Without the cash an upgrade changes nothing.
        player._Cash = 0;
        Play.Click("PowerUpgrade");
        Assert.Equal(1, facilities._Facilities[4]._CurrentFacilityLevel);

        // The top level closes the button.
        player._Cash = 100000000000;
        // Six more upgrades take Community from level 1 to 7, and the slot count rises by one per
        // level, from 4 to 10.
        for (int level = 1; level < 7; level++) Upgrade("Community");
        Assert.Equal("최종 레벨", Play.Text("_UpgradeButtonText"));
        Assert.Equal("CommunityUpgrade: not interactable", Host.Click("CommunityUpgrade"));
        Assert.Equal(10, facilities._CommunitySlot);
    }

    [Fact]
    public void TradingBotStakesCashForAWeekAndPaysBackWithProfit()
    {
        Play.NewGame();
        Play.Click("FacilityTab");
        Play.Click("Facility_TradingBot");
        // The start button stays closed until the trading bot has been upgraded once.
        Assert.Equal("TradingBotStart: not interactable", Host.Click("TradingBotStart"));
        Play.Click("TradingBotUpgrade");
        PlayerData player = Singleton<PlayerData>.Instance;
        FacilityManager facilities = Singleton<FacilityManager>.Instance;

        long cash = player._Cash;
        Play.Click("TradingBotStart");
        // The stake is a tenth of the cash and the profit a fiftieth of the stake: with 2,500,000
        // cash that is a stake of 250,000 and a profit of 5,000.
        long stake = cash / 10, profit = stake / 50;
        Assert.Equal(cash - stake, player._Cash);
        Assert.False(facilities._CanTrading);
        Assert.Equal("가동중", Play.Text("_IsRunText"));
        Host.RunFrame();
        Assert.EndsWith("시간 남음", Play.Text("_StartButtonValueText"));

        // cash is read before every frame, so after the loop it holds the value from just before
        // the frame that ended the week, and the payout must all arrive in that one frame.
        while (!facilities._CanTrading)
        {
            cash = player._Cash;
            Host.RunFrame();
        }
        Assert.Equal(cash + stake + profit, player._Cash);
        Assert.Equal(0, facilities._TradingTick);
        Assert.Equal("대기중", Play.Text("_IsRunText"));
    }

    [Fact]
    public void MiningSlotMinesTheChosenCoinForAWeekIntoTheWallet()
    {
        Play.NewGame();
        Play.Click("FacilityTab");
        Play.Click("Facility_Mining");
        // A mining slot is closed until the first Mining upgrade.
        Assert.Equal("MiningSlot0: not interactable", Host.Click("MiningSlot0"));
        Play.Click("MiningUpgrade");
        Play.Click("MiningSlot0");
        // The chosen slot is expected to be 200 wide, and slot 1 stays closed because only one
        // slot is unlocked.
        Assert.Equal(200f, Play.Get<RectTransform>("MiningSlot0").sizeDelta.x);
        Assert.Equal("MiningSlot1: not interactable", Host.Click("MiningSlot1"));
        Play.Click("MiningCoin4");
        Assert.Equal("MGT 채굴 진행도", Play.Text("_MiningProgressTitleText"));

        PlayerData player = Singleton<PlayerData>.Instance;
        long cash = player._Cash;
        // Each GC costs 300,000: the count goes from 1 to 2, and the forecast of 2000 per week is
        // 1000 per GC.
        Play.Click("MiningPurchaseGC");
        Assert.Equal(cash - 300000, player._Cash);
        Assert.Equal("X 2", Play.Text("_MiningNumberOfGCText"));
        Assert.Equal("예상 채굴량: 2000/주", Play.Text("_MiningProspectiveValueText"));
        // A second purchase reaches the cap of 3 GCs, so the button text switches to its
        // top-quantity label.
        Play.Click("MiningPurchaseGC");
        Assert.Equal("최고 수량", Play.Text("_MiningPurchaseGCText"));

        Play.Click("MiningStart");
        Assert.Equal(Mining.eState.Mining, Singleton<FacilityManager>.Instance._MiningState[0]);
        Assert.Equal("채굴중...", Play.Text("_MiningStartButtonText"));
        // While mining runs, choosing another coin is refused.
        Assert.Equal("MiningCoin1: not interactable", Host.Click("MiningCoin1"));
        while (Singleton<FacilityManager>.Instance._MiningState[0] == Mining.eState.Mining) Host.RunFrame();

        Assert.Equal("지갑으로", Play.Text("_MiningStartButtonText"));
        // The 3000 coins are 3 GCs times 1000, and collecting them returns the slot to Wait and
        // shows the coin's purchase price.
        Play.Click("MiningStart");
        Assert.Equal(3000, player._CoinHoldings[4]._PlayerHoldings);
        Assert.Equal(Mining.eState.Wait, Singleton<FacilityManager>.Instance._MiningState[0]);
        Assert.True(player._CoinHoldings[4]._UICoinContent._PurchasePrice.gameObject.activeSelf);
    }
}
