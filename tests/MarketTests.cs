/*
 * Plays a new game through the Play helpers and StandIn.Host and checks the market side: the day
 * and week clock, price moves and the chart, buying and selling with commission, static, freeze
 * and dynamic events, and the news slots. Expected cash values are recomputed in the test from
 * fields read just before each click, so they hold whatever prices the random moves produced.
 * Tests that need a dynamic event set its _Probability to 1 first, and the last test calls
 * EventInfo directly, without running frames.
 */
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// The clock, prices and chart, trading, market events and news.
/// </summary>
public class MarketTests
{
    [Fact]
    public void DaysAndWeeksPassAndPricesMove()
    {
        Play.NewGame();
        // _UIDay reads as week, day of the week, then hour, so day 8 is shown as "2주 1일차".
        Assert.StartsWith("1주 1일차 00시", Play.Text("_UIDay"));
        Play.UntilDay(2);
        Assert.StartsWith("1주 2일차 00시", Play.Text("_UIDay"));
        Play.UntilDay(7);
        // The caution shown on day 7 must be hidden again once week 2 begins.
        Assert.True(Play.Shown("_UICaution"));
        Play.UntilDay(8);
        Host.RunFrame();
        Assert.Equal(2, Singleton<PlayerData>.Instance._Weeks);
        Assert.StartsWith("2주 1일차", Play.Text("_UIDay"));
        Assert.False(Play.Shown("_UICaution"));

        BaseCoin[] coins = Singleton<PlayerData>.Instance._CoinHoldings;
        Assert.Contains(coins, coin => coin._CurrentPrice != coin._BasePrice);
        Assert.All(coins, coin => Assert.True(coin._CurrentPrice > 0));
        // Every coin's price history must hold exactly _HistoryLength entries.
        Assert.All(coins, coin => Assert.Equal(BaseCoin._HistoryLength, coin._PriceHistory.Count));
        // A coin at 1 never falls to 0.
        BaseCoin cheap = coins[1];
        // A price of 1 is pushed through 1000 recalculations, and each result must stay above 0.
        cheap._CurrentPrice = 1;
        for (int i = 0; i < 1000; i++) { cheap.CalculatePrice(); Assert.True(cheap._CurrentPrice > 0); }

        // The chart follows the focused coin: labels for its extremes, a line between the points.
        BaseCoin focus = coins[0];
        // "{0:#,###}" groups by thousands, so 12345 gives "12,345" and 0 would give an empty
        // string.
        Assert.Equal(string.Format("{0:#,###}", focus._CurrentPrice), Play.Get<TMPro.TextMeshPro>("_ChartCurPoint").text);
        Assert.Equal(string.Format("{0:#,###}", System.Linq.Enumerable.Max(focus._PriceHistory)), Play.Get<TMPro.TextMeshPro>("_ChartMaxPoint").text);
        LineRenderer line = Play.Get<LineRenderer>("Chart");
        // The trailing 3 is xUnit's decimal precision. Index 199 being readable means the line
        // holds at least 200 points, with the first at x 104.4 and the last at x 980.
        Assert.Equal(104.4f, line.GetPosition(0).x, 3);
        Assert.Equal(980f, line.GetPosition(199).x, 3);
        Assert.InRange(line.GetPosition(199).y, -1.3f, 3.4f);

        // Focusing coin 3 and running one frame must move the chart label and the name text to
        // that coin.
        Play.Click("Coin3");
        Host.RunFrame();
        Assert.Equal(string.Format("{0:#,###}", coins[3]._CurrentPrice), Play.Get<TMPro.TextMeshPro>("_ChartCurPoint").text);
        Assert.Equal("케이스코인 (KSC)", Play.Text("_UIFocusCoinName"));
    }

    [Fact]
    public void BuyAndSellChargeCommissionAndKeepTheAveragePrice()
    {
        Play.NewGame();
        Play.Click("Coin1");
        // After Ratio25 is chosen, the Ratio100 toggle must read as off.
        Play.Click("Ratio25");
        Assert.False(Play.Get<UnityEngine.UI.Toggle>("Ratio100").isOn);
        BaseCoin coin = Singleton<PlayerData>.Instance._CoinHoldings[1];
        PlayerData player = Singleton<PlayerData>.Instance;
        // The preview buys whole coins worth a quarter of the cash: with 3,000,000 cash and a
        // price of 7,000 that is 750,000 / 7,000 = 107 coins, shown as "-749,000".
        Assert.Equal(string.Format("-{0:#,###}", (long)(player._Cash * 0.25f / coin._CurrentPrice) * coin._CurrentPrice), Play.Text("_UIBuyValue"));

        long cash = player._Cash, price = coin._CurrentPrice;
        // The float literal makes rate a little under 0.03. With 3,000,000 cash and a price of
        // 1,000, amount is 727,500 / 1,000 = 727, and the commission on the whole quarter, about
        // 22,499.9995, truncates to 22,499.
        double rate = 0.03f;
        long amount = (long)(cash * 0.25 * (1.0 - rate) / price);
        long commission = (long)(cash * 0.25 / price * price * rate);
        Assert.Null(Host.Click("Buy"));
        Assert.Equal(amount, coin._PlayerHoldings);
        Assert.Equal(cash - amount * price - commission, player._Cash);
        Assert.Equal(price, coin._PurchaseAvgPrice);
        Assert.True(coin._UICoinContent._PurchasePrice.gameObject.activeSelf);

        // The average weighs each buy by its amount.
        long firstAmount = coin._PlayerHoldings;
        while (coin._CurrentPrice == price) Host.RunFrame();
        long secondPrice = coin._CurrentPrice;
        Assert.Null(Host.Click("Buy"));
        long secondAmount = coin._PlayerHoldings - firstAmount;
        // The average weighs each buy by its amount, with integer division: 100 coins at 1,000 and
        // 50 at 1,300 give 165,000 / 150 = 1,100.
        Assert.Equal((price * firstAmount + secondPrice * secondAmount) / coin._PlayerHoldings, coin._PurchaseAvgPrice);

        Play.Click("Ratio100");
        long held = coin._PlayerHoldings, average = coin._PurchaseAvgPrice;
        cash = player._Cash;
        price = coin._CurrentPrice;
        Assert.Null(Host.Click("Sell"));
        // Selling 150 coins at 1,200 brings 180,000 minus a truncated commission of 5,399. The
        // trade profit is (1,200 − 1,100) × 150 = 15,000, and the holdings and average then go
        // back to 0.
        Assert.Equal(cash + held * price - (long)((double)held * price * rate), player._Cash);
        Assert.Equal((price - average) * held, Singleton<AssetManagementManager>.Instance._TradeProfit);
        Assert.Equal(0, coin._PlayerHoldings);
        Assert.Equal(0, coin._PurchaseAvgPrice);
        Assert.True(coin._UICoinContent._DontBuyYet.gameObject.activeSelf);

        // Nothing held: a sell changes nothing.
        cash = player._Cash;
        Assert.Null(Host.Click("Sell"));
        Assert.Equal(cash, player._Cash);
    }

    [Fact]
    public void StaticEventFiresOnItsDayInWeekTwoAndNotBefore()
    {
        Play.NewGame();
        // Finds the static event set for day 10 and checks that it has not run by day 9 and has
        // run once on day 10.
        EventInfo dayTen = Singleton<EventManager>.Instance._EventInfoList.Find(info => info._IsStaticEvent && info._OccurrenceDay == 10);
        Play.UntilDay(9);
        Assert.Equal(0, dayTen.GetOccurrenceCount());
        Play.UntilDay(10);
        Assert.Equal(1, dayTen.GetOccurrenceCount());
        Assert.True(dayTen.IsRun());
        // The event's coin must record that a static event is running and which event it is.
        BaseCoin coin = Singleton<PlayManager>.Instance.FindCoinWithIndex(dayTen._CoinIndex);
        Assert.True(coin._isRunStaticEvent);
        Assert.Equal(dayTen._EventIndex, coin._RunEventIndex);
    }

    [Fact]
    public void FreezeEventUnlocksTheLockedCoinAtItsPrice()
    {
        Play.NewGame();
        BaseCoin locked = Singleton<PlayerData>.Instance._CoinHoldings[5];
        // Coin 5 starts locked and cannot be focused.
        Assert.Equal("Coin5: not interactable", Host.Click("Coin5"));
        Play.UntilDay(3);
        Host.RunFrame();

        Assert.False(locked._isLock);
        // The freeze event unlocks the coin at a price of 20,000, which its list entry shows as
        // "20,000".
        Assert.Equal(20000, locked._CurrentPrice);
        Assert.Equal("20,000", locked._UICoinContent._CurrentPrice.text);
        Play.Click("Coin5");
        Assert.Same(locked, Singleton<PlayManager>.Instance._FocusCoin);

        // When the freeze ends the price moves again.
        Play.UntilDay(5);
        // Host.Wait(1) runs ceil(1000 / 100 − 1e-9) = 10 frames, after which -1 in both fields
        // means no freeze and no running event.
        Host.Wait(1);
        Assert.Equal(-1, locked._FreezePrice);
        Assert.Equal(-1, locked._RunEventIndex);
    }

    [Fact]
    public void DynamicEventStartsOnItsChanceAndPostsNews()
    {
        Play.Start();
        EventInfo apl = Singleton<EventManager>.Instance._EventInfoList.Find(info => !info._IsStaticEvent && info._CoinIndex == 2);
        // The probability is raised to 1 before the skips, so the roll that the test checks right
        // after them cannot miss.
        apl._Probability = 1f;
        Play.Click("StorySkip");
        Play.Click("TutorialSkip");

        BaseCoin coin = Singleton<PlayerData>.Instance._CoinHoldings[2];
        Assert.True(apl.IsRun());
        Assert.True(coin._isRunDynamicEvent);
        Assert.Equal(apl._EventIndex, coin._RunEventIndex);
        // The headline must be posted as non-static news, and the new-news mark must show until
        // the Community panel is opened.
        Assert.Contains(Singleton<FacilityManager>.Instance._NewsList, news => news._News == apl._Headline && !news._isStatic);
        Assert.True(Host.Find("_NewNewsMark").activeSelf);
        Play.Click("FacilityTab");
        Play.Click("Facility_Community");
        Assert.False(Host.Find("_NewNewsMark").activeSelf);

        // A coin runs one event at a time.
        EventInfo other = Singleton<EventManager>.Instance._EventInfoList.FindLast(info => !info._IsStaticEvent && info._CoinIndex == 2);
        other._Probability = 1f;
        Singleton<EventManager>.Instance.NewDynamicEvent();
        Assert.Equal(0, other.GetOccurrenceCount());

        // By day 2 the event has ended, and fresh news has set the mark again.
        Play.UntilDay(2);
        Host.RunFrame();
        Assert.False(apl.IsRun());
        Assert.False(coin._isRunDynamicEvent);
        Assert.True(Host.Find("_NewNewsMark").activeSelf);
    }

    [Fact]
    public void NewsFillsTheOpenSlotsStaticFirstAndOldNewsIsTrimmed()
    {
        Play.NewGame();
        Play.UntilDay(6);
        Play.Click("FacilityTab");
        Play.Click("Facility_Community");
        var newsList = Singleton<FacilityManager>.Instance._NewsList;

        // Every news item must have at most 2 days of life left if static and 1 if not. With three
        // open Community slots, the first three texts show the list in order and News3 shows "X".
        Assert.True(newsList.Count >= 3);
        Assert.All(newsList, news => Assert.True(news._NewsLife <= (news._isStatic ? 2 : 1)));
        for (int i = 0; i < 3; i++) Assert.Equal(newsList[i]._News, Play.Text("News" + i));
        Assert.Equal("X", Play.Text("News3"));
        Assert.True(newsList[0]._isStatic);

        // One Community upgrade opens a fourth slot, so by day 7 News3 holds news and News4 is the
        // first "X".
        Play.Click("CommunityUpgrade");
        Play.UntilDay(7);
        Assert.NotEqual("X", Play.Text("News3"));
        Assert.Equal("X", Play.Text("News4"));
    }

    [Fact]
    public void EventRunsCoolsDownAndCanStartAgain()
    {
        Play.Start();
        EventInfo info = Singleton<EventManager>.Instance._EventInfoList.Find(e => !e._IsStaticEvent);
        info.EventStart();
        Assert.False(info.CanEventStart());
        // The first update after a start returns 0. The loop then calls EventUpdate once per 3
        // units of _Duration, and the values must reach between 0.6 and 0.75 while the event runs.
        Assert.Equal(0f, info.EventUpdate());
        float peak = 0f;
        for (int minutes = 3; minutes < info._Duration; minutes += 3) peak = info.EventUpdate();
        Assert.InRange(peak, 0.6f, 0.75f);
        Assert.True(info.IsRun());

        // One further update ends the run, resets the elapsed time to 0 and begins the cooldown.
        info.EventUpdate();
        Assert.False(info.IsRun());
        Assert.Equal(0, info.GetElapsedTime());
        Assert.False(info.CanEventStart());
        // With _CoolTime 30, this loop makes 11 calls (0 to 30 in steps of 3), and one more call
        // after it lets the event start again.
        for (int minutes = 0; minutes <= info._CoolTime; minutes += 3) info.EventUpdate();
        info.EventUpdate();
        Assert.True(info.CanEventStart());
        // Started again, it runs its full course from the start.
        info.EventStart();
        Assert.Equal(0f, info.EventUpdate());
        Assert.True(info.IsRun());

        // A negative cooldown never ends.
        info._CoolTime = -1;
        info.EventStart();
        info.EventStop();
        for (int i = 0; i < 10; i++) Assert.Equal(0f, info.EventUpdate());
        Assert.False(info.CanEventStart());
    }
}
