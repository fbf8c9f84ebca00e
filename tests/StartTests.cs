/*
 * Checks starting, continuing, quitting and resetting a game, the title link, and the sheet tables
 * loaded at start. The flow tests click through the Title and Game scenes and compare state before
 * and after a quit; the table tests read the loaded tables directly, some by reflection, checking
 * their lookups, their error logging and the values the game logic relies on.
 */
using System.Collections.Generic;
using Google2u;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// Start, continue, quit and the way back to the title; the sheet tables the start loads.
/// </summary>
public class StartTests
{
    [Fact]
    public void StartOpensTheGameWithTheOpeningStory()
    {
        Play.Start();

        Assert.True(Play.Shown("StoryPanel"));
        Assert.Equal("사업이 망했다. 남은 것은 빚 5억 원.", Play.Text("_StoryText"));
        Assert.Equal(3000000, Singleton<PlayerData>.Instance._Cash);
        Assert.Equal(500000000, Singleton<AssetManagementManager>.Instance._LoanAmount);
        Assert.True(Singleton<PlayManager>.Instance._Pause);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void QuitSavesAndTheNextStartContinues()
    {
        Play.NewGame();
        Play.Click("Ratio50");
        Play.Click("Buy");
        Play.Click("FacilityTab");
        Play.Click("Facility_Community");
        Play.Click("CommunityUpgrade");
        Play.UntilDay(3);
        PlayerData player = Singleton<PlayerData>.Instance;
        // These values are taken after three days with a buy at Ratio50 and one community upgrade,
        // so the continue below has non-default state to restore.
        long cash = player._Cash, holdings = player._CoinHoldings[0]._PlayerHoldings, day = player._Days;
        int news = Singleton<FacilityManager>.Instance._NewsList.Count;

        Host.PressKey(KeyCode.Escape);
        Assert.True(Play.Shown("_UIQuit"));
        Assert.True(Singleton<PlayManager>.Instance._Pause);
        Play.Click("QuitNo");
        Assert.False(Play.Shown("_UIQuit"));
        Assert.False(Singleton<PlayManager>.Instance._Pause);

        Host.PressKey(KeyCode.Escape);
        // QuitYes saves and asks the host to quit; the flag is cleared before returning to the
        // title by hand.
        Play.Click("QuitYes");
        Assert.True(Host.QuitRequested);

        Host.QuitRequested = false;
        Host.LoadScene("Title");
        Play.Click("Start");
        Host.Wait(2.2);
        player = Singleton<PlayerData>.Instance;
        Assert.False(Play.Shown("StoryPanel"));
        Assert.Equal(cash, player._Cash);
        Assert.Equal(holdings, player._CoinHoldings[0]._PlayerHoldings);
        Assert.Equal(day, player._Days);
        Assert.Equal(1, Singleton<FacilityManager>.Instance._Facilities[0]._CurrentFacilityLevel);
        // Community level 1 gives 4 slots, matching the first community row, whose Var1 is 4 +
        // index.
        Assert.Equal(4, Singleton<FacilityManager>.Instance._CommunitySlot);
        Assert.Equal(news, Singleton<FacilityManager>.Instance._NewsList.Count);
        Assert.False(Singleton<PlayManager>.Instance._CanReward);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ResetOpensFromWeekTwoAndLeadsToANewGame()
    {
        Play.NewGame();
        // Host.Click returns a message when a button cannot be clicked; before week two Reset is
        // disabled and its lock cover is shown.
        Assert.Equal("Reset: not interactable", Host.Click("Reset"));
        Assert.True(Play.Shown("_UIResetLock"));

        Play.UntilDay(8);
        Host.RunFrame();
        Play.Click("Reset");
        Host.Wait(2.2);
        Assert.Equal("Title", Host.SceneName);
        // Reset returns to the title and saves GameOver as true, so the next Start begins a new
        // game at day 0, week 1, with the opening story.
        Assert.True(ES2.Load<bool>("GameOver"));

        Play.Click("Start");
        Host.Wait(2.2);
        Assert.True(Play.Shown("StoryPanel"));
        Assert.Equal(0, Singleton<PlayerData>.Instance._Days);
        Assert.Equal(1, Singleton<PlayerData>.Instance._Weeks);
    }

    [Fact]
    public void LinkOpensTheWebPage()
    {
        Play.Title();
        System.IO.StringWriter output = new System.IO.StringWriter();
        Host.Output = output;
        Play.Click("Link");
        Assert.Contains("[OpenURL] https://example.com/", output.ToString());
    }

    [Fact]
    public void EveryTableLoadsOneRowPerRowId()
    {
        Play.Start();
        // Each scene object carrying a Google2u table is checked by reflection: the number of
        // names in its nested rowIds enum must equal the number of entries in Rows.
        foreach (GameObject table in Host.Objects)
        {
            Google2uComponentBase component = table.GetComponent<Google2uComponentBase>();
            if (component == null) continue;
            System.Type type = component.GetType();
            int ids = System.Enum.GetNames(type.GetNestedType("rowIds")).Length;
            int rows = ((System.Collections.ICollection)type.GetField("Rows").GetValue(component)).Count;
            Assert.True(ids == rows, type.Name + ": " + rows + " rows for " + ids + " ids");
        }
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void SheetRowsFitWhatTheCodeDoes()
    {
        Play.Start();
        PlayerData player = Singleton<PlayerData>.Instance;
        EventManager events = Singleton<EventManager>.Instance;
        FacilityManager facilities = Singleton<FacilityManager>.Instance;

        foreach (BaseCoin coin in player._CoinHoldings)
        {
            Assert.True(coin._MiningCount > 0);
            // For each coin, the four rates sum to at most 1, the extended range lies outside the
            // base range around the base price, and only LTC starts locked.
            Assert.True(coin._Rate_1 + coin._Rate_3 + coin._Rate_7 + coin._Rate_15 <= 1f);
            Assert.True(coin._BaseRangeMin < coin._BasePrice && coin._ExtRangeMin < coin._BaseRangeMin);
            Assert.True(coin._BaseRangeMax > coin._BasePrice && coin._ExtRangeMax > coin._BaseRangeMax);
            Assert.Equal(coin._CoinCode == "LTC", coin._isLock);
        }
        HashSet<int> indexes = new HashSet<int>();
        foreach (EventInfo info in events._EventInfoList)
        {
            // HashSet.Add returns false on a repeat, so event indexes must be unique; each event's
            // coin must exist, static events need a day of 1 or later and the rest a probability
            // strictly between 0 and 0.1.
            Assert.True(indexes.Add(info._EventIndex));
            Assert.NotNull(Singleton<PlayManager>.Instance.FindCoinWithIndex(info._CoinIndex));
            Assert.True(info._IsStaticEvent ? info._OccurrenceDay >= 1 : info._Probability > 0f && info._Probability < 0.1f);
        }
        Assert.Contains(events._EventInfoList, info => info._IsStaticEvent && info._FreezePrice > 0 && info._CoinIndex == 5);
        Assert.Contains(events._EventInfoList, info => info._Weight > 1f);
        Assert.Contains(events._EventInfoList, info => info._Weight < 1f);
        // Community row i holds 4 + i in Var1, credit-rating Var2 lies between 0.001 and 0.0299,
        // mining Var1 lies between 1 and 5 with Var2 under 50, the first house costs 0, and the
        // first facility is affordable at the start.
        for (int i = 0; i < facilities._tbCommunity.Rows.Count; i++) Assert.Equal(4 + i, facilities._tbCommunity.Rows[i]._Var1);
        Assert.All(facilities._tbCreditRating.Rows, row => Assert.InRange(row._Var2, 0.001f, 0.0299f));
        Assert.All(facilities._tbMining.Rows, row => Assert.True(row._Var1 >= 1 && row._Var1 <= 5 && row._Var2 < 50));
        Assert.Equal(0, Singleton<AssetManagementManager>.Instance._tbHouse.Rows[0]._Price);
        Assert.True(facilities._Facilities[0]._NextFacilityPurchasingPrice < player._Cash);
    }

    [Fact]
    public void TablesAnswerByIdByNameByIndexAndByColumn()
    {
        Play.Start();
        CoinList coins = Singleton<PlayManager>.Instance._tbCoinList;

        Assert.Equal("LTC", coins.GetRow("ID_COIN_LTC")._Code);
        Assert.Equal(2, coins.GetRow(CoinList.rowIds.ID_COIN_APL)._Index);
        // GetGenRow returns the same row object found in Rows, whether given a string id or a
        // rowIds value.
        Assert.Same(coins.Rows[0], coins.GetGenRow("ID_COIN_PTC"));
        Assert.Same(coins.Rows[1], coins.GetGenRow(CoinList.rowIds.ID_COIN_LTH));
        // The row indexer takes a column number, and column 2 is the code; GetStringData takes the
        // field name with its underscore, and an unknown index or name gives an empty string.
        Assert.Equal("PTC", coins.Rows[0][2]);
        Assert.Equal("피티코인", coins.Rows[0].GetStringData("_Name"));
        Assert.Equal(string.Empty, coins.Rows[0].GetStringDataByIndex(99));
        Assert.Equal(string.Empty, coins.Rows[0].GetStringData("Name"));

        // An unknown id returns null and logs an error that names it.
        Assert.Null(coins.GetRow("ID_COIN_BTC"));
        Assert.Contains(Host.Errors, error => error.Contains("ID_COIN_BTC is not a member"));
    }

    [Fact]
    public void BadNumberCellLogsTheErrorAndKeepsZero()
    {
        Play.Title();
        House house = new GameObject("House").AddComponent<House>();
        // The cell 1억 does not parse for _Price, so the price stays 0 and the logged error names
        // both; the rent cell 5 is still read.
        house.AddRowGeneric(new List<string> { "ID_MANAGEMENT_HOME_0", "0", "1억", "5", "집" });

        Assert.Equal(0, house.Rows[0]._Price);
        Assert.Equal(5, house.Rows[0]._Rent);
        Assert.Contains(Host.Errors, error => error.Contains("_Price") && error.Contains("1억"));
    }
}
