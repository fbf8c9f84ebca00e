/*
 * Checks price and profit rules on a coin and a player built by hand, without loading a scene.
 * NewCoin attaches the text, button and image parts that the coin writes its price and button
 * state into, then initializes it with the given base price.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Rules that need no scene: a coin's price under lock and freeze, and the player's profit texts.
/// </summary>
public class RuleTests
{
    private static BaseCoin NewCoin(long basePrice)
    {
        GameObject gameObject = new GameObject("Coin");
        BaseCoin coin = gameObject.AddComponent<BaseCoin>();
        coin._UICoinContent = gameObject.AddComponent<UICoinContent>();
        coin._UICoinContent._CurrentPrice = new GameObject("Current").AddComponent<Text>();
        coin._UICoinContent._PurchasePrice = new GameObject("Purchase").AddComponent<Text>();
        coin._UICoinContent._CoinButton = new GameObject("Button").AddComponent<Button>();
        coin._UICoinContent._LockImage = new GameObject("Lock").AddComponent<Image>();
        coin._UICoinContent._CoinIcon = new GameObject("Icon").AddComponent<Image>();
        coin._BasePrice = basePrice;
        coin.Initialize();
        return coin;
    }

    [Fact]
    public void LockedCoinStaysAtBasePriceAndFrozenCoinAtFreezePrice()
    {
        BaseCoin coin = NewCoin(1000);
        // A current price away from the base shows that locking resets it: CalculatePrice on the
        // locked coin gives 1000, shows "1,000" and disables the button.
        coin._CurrentPrice = 1234;
        coin.Lock();
        coin.CalculatePrice();
        Assert.Equal(1000, coin._CurrentPrice);
        Assert.Equal("1,000", coin._UICoinContent._CurrentPrice.text);
        Assert.False(coin._UICoinContent._CoinButton.interactable);

        // The freeze is set before unlocking, so the next calculation holds the price at 700 and
        // refills every history entry with it, keeping _HistoryLength entries.
        coin.SetFreezePrice(700);
        coin.Unlock();
        coin.CalculatePrice();
        Assert.Equal(700, coin._CurrentPrice);
        Assert.True(coin._UICoinContent._CoinButton.interactable);
        Assert.All(coin._PriceHistory, price => Assert.Equal(700, price));
        Assert.Equal(BaseCoin._HistoryLength, coin._PriceHistory.Count);
    }

    [Fact]
    public void ProfitTextsShowGainLossAndNothingHeld()
    {
        PlayerData player = new GameObject("PlayerData").AddComponent<PlayerData>();
        BaseCoin coin = NewCoin(1000);
        player._CoinHoldings = new[] { coin };

        // With nothing held the texts are "0" and "0.00%", while a nonzero profit is shown with
        // five decimals.
        Assert.Equal("0", player.GetStringProfitCalculate());
        Assert.Equal("0.00%", player.GetStringProfitPercentageCalculate());

        coin._PlayerHoldings = 10;
        coin._PurchaseAvgPrice = 1000;
        coin._CurrentPrice = 1200;
        // Profit is (current - average) × holdings: (1200 - 1000) × 10 = 2,000, and 200 / 1000 =
        // 0.2, shown as +20%.
        Assert.Equal("+2,000", player.GetStringProfitCalculate());
        Assert.Equal("+20.00000%", player.GetStringProfitPercentageCalculate());
        Assert.Equal(0.2, player.GetProfitPercentageCalculate(), 6);

        coin._CurrentPrice = 900;
        Assert.Equal("-1,000", player.GetStringProfitCalculate());
        Assert.Equal("-10.00000%", player.GetStringProfitPercentageCalculate());
        // (900 - 1000) × 10 = -1,000; GetProfitCalculate also stores the result in _Profit.
        Assert.Equal(-1000, player.GetProfitCalculate());
        Assert.Equal(-1000, player._Profit);
    }
}
