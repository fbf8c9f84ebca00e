/*
 * Plays full games through the weekly settlement, loan repayment and home upgrades, and the
 * rewarded ad when watched, skipped and offered after a game over. Each test reaches its state by
 * clicking named buttons and running frames, then checks singleton fields, shown panels, UI texts
 * and values read back through ES2.
 */
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// The weekly settlement, the loan and the home, and the rewarded ad.
/// </summary>
public class SettlementTests
{
    [Fact]
    public void WeekEndPaysTheCostsReportsTheWeekAndSaves()
    {
        Play.NewGame();
        // Running to day 8 passes the end of week one, after which the week counter is 2.
        Play.UntilDay(8);
        PlayerData player = Singleton<PlayerData>.Instance;
        AssetManagementManager assets = Singleton<AssetManagementManager>.Instance;

        // 3,000,000 less interest 100,000 and rent 50,000, then 1% of what is left, 28,500.
        Assert.Equal(2821500, player._Cash);
        Assert.Equal(2, player._Weeks);
        // The reported rent is 50,000 plus 28,215, which is 1% of the 2,821,500 left; the report
        // shows 78,215 and a change of -(100,000 + 78,215) = -178,215.
        Assert.Equal(50000 + 28215, assets._Prev_Rent);
        Assert.Equal(50000, assets._Rent);
        Play.Click("AssetTab");
        Play.Click("WeeklyReport");
        Assert.True(Play.Shown("WeeklyReportPanel"));
        Assert.Equal("1주차 리포트", Play.Text("_PeriodText"));
        Assert.Equal("78,215", Play.Text("_RentValueText"));
        Assert.Equal("100,000", Play.Text("_InterestOnALoanValueText"));
        Assert.Equal("-178,215", Play.Text("_PropertyChangeValueText"));

        // The settlement also saves: the week, the cash and a false GameOver flag are read back
        // from ES2.
        Assert.Equal(2, ES2.Load<long>("Weeks"));
        Assert.Equal(player._Cash, ES2.Load<long>("Cash"));
        Assert.False(ES2.Load<bool>("GameOver"));

        // A facility's running cost counts in the next week's change.
        Play.Click("FacilityTab");
        Play.Click("Facility_Community");
        Play.Click("CommunityUpgrade");
        Play.UntilDay(15);
        Assert.True(assets._Prev_FacilityManagementCost > 0);
        // The change text is the negated sum of last week's interest, rent, facility cost and
        // running cost, with thousands separators.
        Assert.Equal(string.Format("{0:#,###}", -(assets._Prev_InterestOnALoan + assets._Prev_Rent + assets._Prev_FacilityCost + assets._Prev_FacilityManagementCost)), Play.Text("_PropertyChangeValueText"));
    }

    [Fact]
    public void RepayingTheLoanLowersTheInterestAndABiggerHomeChangesTheRent()
    {
        Play.NewGame();
        Play.Click("AssetTab");
        Play.Click("Bank");
        Assert.Equal("500,000,000", Play.Text("_LoanRemainingValueText"));
        long cash = Singleton<PlayerData>.Instance._Cash;
        // Starting cash of 3,000,000 is below 10,000,000, so this repayment leaves the cash as it
        // was; AddCash then gives enough for it to go through.
        Play.Click("PayBack10M");
        Assert.Equal(cash, Singleton<PlayerData>.Instance._Cash);

        Play.Click("AddCash");
        cash = Singleton<PlayerData>.Instance._Cash;
        Play.Click("PayBack10M");
        Assert.Equal(cash - 10000000, Singleton<PlayerData>.Instance._Cash);
        Assert.Equal("490,000,000", Play.Text("_LoanRemainingValueText"));
        // Weekly interest is 100,000 on 500,000,000, a rate of 0.0002, so 490,000,000 gives
        // 98,000.
        Assert.Equal("98,000", Play.Text("_InterestPerWeekValueText"));

        Play.Click("Realtor");
        Assert.False(Play.Shown("BankPanel"));
        Assert.Equal("0", Play.Text("_CurHomeLevelValueText"));
        Assert.Equal("집세: 50,000", Play.Text("_NextRentValueText"));
        cash = Singleton<PlayerData>.Instance._Cash;
        Play.Click("HomeUp");
        Play.Click("HomeUp");
        // Two steps up cost 2,000,000 and then 8,000,000, and from the next settlement the rent
        // falls from 50,000 to 40,000.
        Assert.Equal(cash - 2000000 - 8000000, Singleton<PlayerData>.Instance._Cash);
        Assert.Equal("2", Play.Text("_CurHomeLevelValueText"));
        Assert.Equal("투룸", Play.Text("_CurHomeExplainText"));

        Play.UntilDay(8);
        Assert.Equal(40000, Singleton<AssetManagementManager>.Instance._Rent);

        // At the last home the button closes.
        AssetManagementManager assets = Singleton<AssetManagementManager>.Instance;
        // Level 9 is set directly; one more step reaches the last home, where the next rent shows
        // "-" and the button is disabled, so Host.Click returns a message rather than null.
        assets._HomeLevel = 9;
        Play.Click("HomeUp");
        Assert.Equal("집세: -", Play.Text("_NextRentValueText"));
        Assert.Equal("HomeUp: not interactable", Host.Click("HomeUp"));
    }

    [Fact]
    public void WatchedAdPaysTheRewardAndStartsTheCooldown()
    {
        Play.NewGame();
        Play.Click("FacilityTab");
        Play.Click("Facility_Community");
        Play.Click("CommunityUpgrade");
        Play.Click("Reward");
        Assert.True(Play.Shown("RewardDialog"));
        // 100 plus 50 for each whole factor (0.1 for the first news room), in 10,000 won.
        Assert.Contains("1,050,000의 보상", Play.Text("_UIRewardPriceText"));

        long cash = Singleton<PlayerData>.Instance._Cash;
        // With the ad watched to the end, the dialog closes, the reward is added to cash and play
        // is not left paused.
        Play.Click("WatchAd");
        Assert.False(Play.Shown("RewardDialog"));
        Assert.Equal(cash + 1050000, Singleton<PlayerData>.Instance._Cash);
        Assert.False(Singleton<PlayManager>.Instance._Pause);
        Assert.False(Play.Shown("_UIUnpause"));
        // After one frame the button shows its cooldown text and refuses clicks.
        Host.RunFrame();
        Assert.Equal("Remaining...", Play.Text("_UIRewardBtnText"));
        Assert.Equal("Reward: not interactable", Host.Click("Reward"));
    }

    [Fact]
    public void SkippedAdPaysNothingAndKeepsTheGamePausedUntilContinue()
    {
        Play.NewGame();
        garlavio.ad.AdsMaster.WatchedToEnd = false;
        long cash = Singleton<PlayerData>.Instance._Cash;
        Play.Click("Reward");
        Play.Click("WatchAd");

        Assert.Equal(cash, Singleton<PlayerData>.Instance._Cash);
        Assert.True(Singleton<PlayManager>.Instance._Pause);
        Assert.True(Play.Shown("_UIUnpause"));
        // No reward is paid and the reward stays available; play remains paused behind the unpause
        // panel until Continue.
        Assert.True(Singleton<PlayManager>.Instance._CanReward);
        Play.Click("Continue");
        Assert.False(Singleton<PlayManager>.Instance._Pause);
    }

    [Fact]
    public void AdAfterGameOverPaysAndPlayGoesOn()
    {
        Play.NewGame();
        Play.UntilDay(7);
        // Emptying the cash on day 7 makes the day 8 settlement unpayable; StorySkip passes the
        // game-over story straight to the box.
        Singleton<PlayerData>.Instance._Cash = 0;
        Play.UntilDay(8);
        Play.Click("StorySkip");
        Assert.True(Play.Shown("_GameOverBox"));

        Play.Click("GameOverWatchAd");
        Assert.False(Play.Shown("_GameOverBox"));
        // The ad from the box sets cash to 1,000,000, resumes play and switches from the game-over
        // music back to the BGM.
        Assert.Equal(1000000, Singleton<PlayerData>.Instance._Cash);
        Assert.False(Singleton<PlayManager>.Instance._Pause);
        Assert.True(Play.Get<AudioSource>("_Sound_BGM").isPlaying);
        Assert.False(Play.Get<AudioSource>("_Sound_GameOver").isPlaying);
    }
}
