/*
 * Singleton that holds the player's clock, cash, stage and coin holdings, and works out portfolio
 * figures from them. Every calculation loops over _CoinHoldings again, reading each BaseCoin's
 * _PlayerHoldings, _CurrentPrice and _PurchaseAvgPrice; only GetProfitCalculate keeps its result,
 * in _Profit.
 */
using UnityEngine;

public class PlayerData : Singleton<PlayerData>
{
    [Space(5)]
    [Header("Read Only")]
    // Public Variable
    public long _Weeks;
    public long _Days;
    public long _Time;
    public long _Cash;
    public int _Stage;

    // Public View Variable
    [HideInInspector]
    public long _Profit;

    [Space(15)]
    [Header("Coin Holdings")]
    public BaseCoin[] _CoinHoldings;

    /// <summary>
    /// Gives the market value of all holdings plus cash: holding 2 at 500 and 3 at 100 with cash
    /// 1,000 gives 1,000 + 300 + 1,000 = 2,300. With an empty array it is just the cash.
    /// </summary>
    public long GetTotalProperty()
    {
        long value = 0;

        for (int i = 0; i < _CoinHoldings.Length; ++i)
        {
            value += _CoinHoldings[i]._PlayerHoldings * _CoinHoldings[i]._CurrentPrice;
        }

        return value + _Cash;
    }

    /// <summary>
    /// Unrealised profit is the sum of holdings times (current price minus average purchase price);
    /// 2 coins bought at 400 and now at 500 add 200.
    /// </summary>
    public long GetProfitCalculate()
    {
        long profit = 0;

        for (int i = 0; i < _CoinHoldings.Length; ++i)
        {
            profit += _CoinHoldings[i]._PlayerHoldings * (_CoinHoldings[i]._CurrentPrice - _CoinHoldings[i]._PurchaseAvgPrice);
        }

        _Profit = profit;

        return profit;
    }

    public string GetStringProfitCalculate()
    {
        long profit = 0;

        for (int i = 0; i < _CoinHoldings.Length; ++i)
        {
            profit += _CoinHoldings[i]._PlayerHoldings * (_CoinHoldings[i]._CurrentPrice - _CoinHoldings[i]._PurchaseAvgPrice);
        }

        // Zero is returned as "0" because the #,### pattern would format it as an empty string;
        // positive values get a leading +, and negative ones keep their minus sign.
        if (profit == 0)
        {
            return "0";
        }

        return profit > 0 ? string.Format("+{0:#,###}", profit) : string.Format("{0:#,###}", profit);
    }

    public double GetProfitPercentageCalculate()
    {
        long current = 0;
        long purchase = 0;

        for (int i = 0; i < _CoinHoldings.Length; ++i)
        {
            current += _CoinHoldings[i]._PlayerHoldings * _CoinHoldings[i]._CurrentPrice;
            purchase += _CoinHoldings[i]._PlayerHoldings * _CoinHoldings[i]._PurchaseAvgPrice;
        }

        if (purchase <= 0)
        {
            return 0d;
        }

        return (double)(current - purchase) / purchase;
    }

    public string GetStringProfitPercentageCalculate()
    {
        long current = 0;
        long purchase = 0;

        for (int i = 0; i < _CoinHoldings.Length; ++i)
        {
            current += _CoinHoldings[i]._PlayerHoldings * _CoinHoldings[i]._CurrentPrice;
            purchase += _CoinHoldings[i]._PlayerHoldings * _CoinHoldings[i]._PurchaseAvgPrice;
        }

        // With no cost basis the division would be by zero, so the result is reported as 0.
        // Otherwise current 1,100 against purchase 1,000 gives "+10.00000%".
        if (purchase <= 0)
        {
            return "0.00%";
        }

        double value = (double)(current - purchase) / purchase * 100d;
        return (current - purchase > 0 ? string.Format("+{0:f5}", value) : string.Format("{0:f5}", value)) + "%";
    }

    public void AddCash()
    {
        _Cash = _Cash + 1000000000;
    }
}
