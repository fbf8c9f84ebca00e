using System.Collections.Generic;
using System.IO;
using Google2u;
using StandIn;
using Xunit;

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
    public void EveryTableLoadsOneRowPerRowId()
    {
        Play.Start();
        foreach (UnityEngine.GameObject table in Host.Objects)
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
            Assert.True(coin._Rate_1 + coin._Rate_3 + coin._Rate_7 + coin._Rate_15 <= 1f);
            Assert.True(coin._BaseRangeMin < coin._BasePrice && coin._ExtRangeMin < coin._BaseRangeMin);
            Assert.True(coin._BaseRangeMax > coin._BasePrice && coin._ExtRangeMax > coin._BaseRangeMax);
            Assert.Equal(coin._CoinCode == "LTC", coin._isLock);
        }
        HashSet<int> indexes = new HashSet<int>();
        foreach (EventInfo info in events._EventInfoList)
        {
            Assert.True(indexes.Add(info._EventIndex));
            Assert.NotNull(Singleton<PlayManager>.Instance.FindCoinWithIndex(info._CoinIndex));
            Assert.True(info._IsStaticEvent ? info._OccurrenceDay >= 1 : info._Probability > 0f && info._Probability < 0.1f);
        }
        Assert.Contains(events._EventInfoList, info => info._IsStaticEvent && info._FreezePrice > 0 && info._CoinIndex == 5);
        Assert.Contains(events._EventInfoList, info => info._Weight > 1f);
        Assert.Contains(events._EventInfoList, info => info._Weight < 1f);
        for (int i = 0; i < facilities._tbCommunity.Rows.Count; i++) Assert.Equal(4 + i, facilities._tbCommunity.Rows[i]._Var1);
        Assert.All(facilities._tbCreditRating.Rows, row => Assert.InRange(row._Var2, 0.001f, 0.0299f));
        Assert.All(facilities._tbMining.Rows, row => Assert.True(row._Var1 >= 1 && row._Var1 <= 5 && row._Var2 < 50));
        Assert.Equal(0, Singleton<AssetManagementManager>.Instance._tbHouse.Rows[0]._Price);
        Assert.True(facilities._Facilities[0]._NextFacilityPurchasingPrice < player._Cash);
    }

    [Fact]
    public void BadNumberCellLogsTheErrorAndKeepsZero()
    {
        Play.Title();
        House house = new UnityEngine.GameObject("House").AddComponent<House>();
        house.AddRowGeneric(new List<string> { "ID_MANAGEMENT_HOME_0", "0", "1억", "5", "집" });

        Assert.Equal(0, house.Rows[0]._Price);
        Assert.Equal(5, house.Rows[0]._Rent);
        Assert.Contains(Host.Errors, error => error.Contains("_Price") && error.Contains("1억"));
    }
}
