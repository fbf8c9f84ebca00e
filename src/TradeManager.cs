/*
 * Buys and sells the coin focused in PlayManager. The first selected trade ratio toggle in
 * UIManager, index 0 to 3, picks 25%, 50%, 75% or all of the cash when buying, or of the held
 * coins when selling; with none selected it logs and returns. Commission uses FacilityManager's
 * rate. Results update cash, the coin's holdings and average price, and the asset manager's profit
 * and commission totals.
 */
using UnityEngine;
using UnityEngine.UI;

public class TradeManager : Singleton<TradeManager>
{
	/// <summary>
	/// Reassigned from the focused coin at the start of each trade.
	/// </summary>
	private BaseCoin      _TempCoin;

	public void BuyCoin()
	{
        _TempCoin = Singleton<PlayManager>.Instance._FocusCoin;

        long amount = 0;

        double commissionRate = Singleton<FacilityManager>.Instance._CommissionRate;

        long commission = 0;

        if (Singleton<UIManager>.Instance._UITradeRatio[0].isOn)
        {
            // 25프로
            amount = (long)(Singleton<PlayerData>.Instance._Cash * 0.25 * (1.0 - commissionRate) / _TempCoin._CurrentPrice);
            // The coin count is what the chosen share of cash buys once the commission is set
            // aside, rounded down, and the commission is that share times the rate. Example,
            // all-in with 1,005,000 cash, price 1000 and rate 0.01: 994,950 / 1000 rounds down to
            // 994 coins, commission is about 10,050, and about 950 cash remains.
            commission = (long)(Singleton<PlayerData>.Instance._Cash * 0.25 / _TempCoin._CurrentPrice * _TempCoin._CurrentPrice * commissionRate);
        }
        else if (Singleton<UIManager>.Instance._UITradeRatio[1].isOn)
        {
            // 50프로
            amount = (long)(Singleton<PlayerData>.Instance._Cash * 0.5 * (1.0 - commissionRate) / _TempCoin._CurrentPrice);
            commission = (long)(Singleton<PlayerData>.Instance._Cash * 0.5 / _TempCoin._CurrentPrice * _TempCoin._CurrentPrice * commissionRate);
        }
        else if (Singleton<UIManager>.Instance._UITradeRatio[2].isOn)
        {
            // 75프로
            amount = (long)(Singleton<PlayerData>.Instance._Cash * 0.75 * (1.0 - commissionRate) / _TempCoin._CurrentPrice);
            commission = (long)(Singleton<PlayerData>.Instance._Cash * 0.75 / _TempCoin._CurrentPrice * _TempCoin._CurrentPrice * commissionRate);
        }
        else if (Singleton<UIManager>.Instance._UITradeRatio[3].isOn)
        {
            // All in
            amount = (long)(Singleton<PlayerData>.Instance._Cash * (1.0 - commissionRate) / _TempCoin._CurrentPrice);
            commission = (long)(Singleton<PlayerData>.Instance._Cash / _TempCoin._CurrentPrice * _TempCoin._CurrentPrice * commissionRate);
        }
        else
        {
            Debug.Log("Select Error");
            return;
        }

        if (amount > 0)
        {
            Singleton<PlayerData>.Instance._Cash -= amount * _TempCoin._CurrentPrice;

            // If rounding leaves cash short of the commission, the commission shrinks by one coin
            // price at a time until cash covers it.
            while (Singleton<PlayerData>.Instance._Cash - commission < 0)
            {
                commission -= _TempCoin._CurrentPrice;
            }

            Singleton<PlayerData>.Instance._Cash -= commission;

            Singleton<AssetManagementManager>.Instance._TradeCommission += commission;

            _TempCoin._PlayerHoldings += amount;

            // Averages per coin held: buying 10 at 100 and 1 at 200 gives 109.
            _TempCoin._PurchaseAvgPrice = 
                (_TempCoin._PurchaseAvgPrice * (_TempCoin._PlayerHoldings - amount) +
                _TempCoin._CurrentPrice * amount) / _TempCoin._PlayerHoldings;

            _TempCoin._NumberOfPurchase += 1;

            _TempCoin._UICoinContent._PurchasePrice.gameObject.SetActive(true);
            _TempCoin._UICoinContent._DontBuyYet.gameObject.SetActive(false);

            Singleton<SoundManager>.Instance.PlayBuyButtonSound();
        }
    }

    public void SellCoin()
	{
        _TempCoin = Singleton<PlayManager>.Instance._FocusCoin;

        long amount = 0;

        double commissionRate = Singleton<FacilityManager>.Instance._CommissionRate;

        long commission = 0;

        if (Singleton<UIManager>.Instance._UITradeRatio[0].isOn)
        {
            // The sold amount is the share of holdings rounded down, so 25% of 3 coins is 0 and
            // nothing is sold.
            amount = (long)(_TempCoin._PlayerHoldings * 0.25);
        }
        else if (Singleton<UIManager>.Instance._UITradeRatio[1].isOn)
        {
            amount = (long)(_TempCoin._PlayerHoldings * 0.5);
        }
        else if (Singleton<UIManager>.Instance._UITradeRatio[2].isOn)
        {
            amount = (long)(_TempCoin._PlayerHoldings * 0.75);
        }
        else if (Singleton<UIManager>.Instance._UITradeRatio[3].isOn)
        {
            amount = _TempCoin._PlayerHoldings;
        }
        else
        {
            Debug.Log("Select Error");
            return;
        }

        if (amount > 0)
        {
            // Commission is the rate times the sale value; cash gains the sale value minus the
            // commission.
            commission = (long)((double)amount * _TempCoin._CurrentPrice * commissionRate);

            Singleton<PlayerData>.Instance._Cash += amount * _TempCoin._CurrentPrice;
            Singleton<PlayerData>.Instance._Cash -= commission;
            _TempCoin._PlayerHoldings -= amount;

            // Profit uses the per-coin average from BuyCoin.
            Singleton<AssetManagementManager>.Instance._TradeProfit += 
                (_TempCoin._CurrentPrice - _TempCoin._PurchaseAvgPrice) * amount;

            Singleton<AssetManagementManager>.Instance._TradeCommission += commission;

            // Selling the last coin resets the average price and purchase count and shows the
            // not-yet-bought label again.
            if (_TempCoin._PlayerHoldings == 0)
            {
                _TempCoin._PurchaseAvgPrice = 0;
                _TempCoin._NumberOfPurchase = 0;
                _TempCoin._UICoinContent._PurchasePrice.gameObject.SetActive(false);
                _TempCoin._UICoinContent._DontBuyYet.gameObject.SetActive(true);
            }

            Singleton<SoundManager>.Instance.PlaySellButtonSound();
        }
	}
}
