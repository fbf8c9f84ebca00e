/*
 * Walks the story panels and the tutorial page by page: the opening story into the tutorial and
 * Help, paying off the loan into the stage-two story, and an unpaid week into the game-over story
 * and its choices.
 */
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// The opening story into the tutorial, Help, the stage-2 story and the game-over story.
/// </summary>
public class StoryTests
{
    [Fact]
    public void OpeningStoryLeadsIntoTheTutorialThenPlay()
    {
        Play.Start();
        // Twelve clicks reach the thirteenth and last page of the opening story; the next click
        // closes it and opens the tutorial at its first page.
        for (int page = 1; page < 13; page++) Play.Click("StoryNext");
        Assert.Equal("자, 첫 거래를 시작해 보자.", Play.Text("_StoryText"));

        Play.Click("StoryNext");
        Assert.False(Play.Shown("StoryPanel"));
        Assert.True(Play.Shown("_Tutorial"));
        Assert.Equal("거래 화면에서 코인을 골라 시세를 확인하세요.", Play.Text("_TutorialText"));
        Assert.Equal("tutorial_1", Play.Get<UnityEngine.UI.Image>("_TutorialImage").sprite.name);

        // Nine clicks reach page 10, and play stays paused until the last click closes the
        // tutorial; Help reopens it paused and TutorialSkip resumes.
        for (int page = 1; page < 10; page++) Play.Click("TutorialNext");
        Assert.Equal("tutorial_10", Play.Get<UnityEngine.UI.Image>("_TutorialImage").sprite.name);
        Assert.True(Singleton<PlayManager>.Instance._Pause);
        Play.Click("TutorialNext");
        Assert.False(Play.Shown("_Tutorial"));
        Assert.False(Singleton<PlayManager>.Instance._Pause);

        Play.Click("Help");
        Assert.True(Play.Shown("_Tutorial"));
        Assert.True(Singleton<PlayManager>.Instance._Pause);
        Play.Click("TutorialSkip");
        Assert.False(Singleton<PlayManager>.Instance._Pause);
    }

    [Fact]
    public void ClearingTheLoanTellsTheStageTwoStoryAndLendsAgain()
    {
        Play.NewGame();
        Play.Click("AddCash");
        Play.Click("AssetTab");
        Play.Click("Bank");
        // After AddCash, four payments of 100,000,000 leave 100,000,000 owed and no story; the
        // fifth clears the 500,000,000 loan.
        for (int i = 0; i < 4; i++) Play.Click("PayBack100M");
        Assert.False(Play.Shown("StoryPanel"));
        Play.Click("PayBack100M");

        Assert.True(Play.Shown("StoryPanel"));
        Assert.Equal("드디어 빚 5억 원을 모두 갚았다!", Play.Text("_StoryText"));
        // Clearing the loan moves to stage 2, saves it, and lends 2,000,000,000 at 1,000,000
        // interest a week.
        Assert.Equal(2, Singleton<PlayerData>.Instance._Stage);
        Assert.Equal(2, ES2.Load<int>("Stage"));
        Assert.Equal(2000000000, Singleton<AssetManagementManager>.Instance._LoanAmount);
        Assert.Equal(1000000, Singleton<AssetManagementManager>.Instance._InterestOnALoan);
        Assert.Equal("2,000,000,000", Play.Text("_LoanRemainingValueText"));

        for (int page = 1; page <= 11; page++) Play.Click("StoryNext");
        Assert.False(Play.Shown("StoryPanel"));
        Assert.False(Singleton<PlayManager>.Instance._Pause);

        // The stage two rate outlasts a quit and continue.
        Host.PressKey(KeyCode.Escape);
        Play.Click("QuitYes");
        Host.LoadScene("Title");
        Play.Click("Start");
        Host.Wait(2.2);
        Play.UntilDay(8);
        Assert.Equal(1000000, Singleton<AssetManagementManager>.Instance._InterestOnALoan);
    }

    [Fact]
    public void UnpaidWeekTellsTheGameOverStoryThenOffersAdOrTitle()
    {
        Play.NewGame();
        Play.UntilDay(7);
        // 100,000 cannot cover the 150,000 of interest and rent due on day 8, so the settlement
        // ends at 0 cash and the game-over story starts with its own music in place of the BGM.
        Singleton<PlayerData>.Instance._Cash = 100000;
        Play.UntilDay(8);

        Assert.Equal(0, Singleton<PlayerData>.Instance._Cash);
        Assert.True(Play.Shown("StoryPanel"));
        Assert.Equal("이번 주 이자와 집세를 낼 돈이 없다.", Play.Text("_StoryText"));
        Assert.True(Play.Get<AudioSource>("_Sound_GameOver").isPlaying);
        Assert.False(Play.Get<AudioSource>("_Sound_BGM").isPlaying);

        // After its 8 pages the box offers the ad reward while play stays paused; giving up shows
        // the way to the title, which saves GameOver as true.
        for (int page = 1; page <= 8; page++) Play.Click("StoryNext");
        Assert.True(Play.Shown("_GameOverInBox"));
        Assert.False(Play.Shown("_GameOverGoToTitle"));
        Assert.True(Singleton<PlayManager>.Instance._Pause);
        Assert.Contains("1,000,000을 받고", Play.Text("_UIGameOverRewardPriceText"));

        Play.Click("GameOverGiveUp");
        Assert.False(Play.Shown("_GameOverInBox"));
        Assert.True(Play.Shown("_GameOverGoToTitle"));
        Play.Click("GoToTitle");
        Host.Wait(2.2);
        Assert.Equal("Title", Host.SceneName);
        Assert.True(ES2.Load<bool>("GameOver"));
    }
}
