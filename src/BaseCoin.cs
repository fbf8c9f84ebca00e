/*
 * Holds one coin's price state and steps its price over time. Initialize fills a 200-entry price
 * history with the base price. Each CalculatePrice call then sets _CurrentPrice, updates the price
 * label on _UICoinContent and appends the new price to the history. ChangeBasePrice re-centres the
 * bands that steer each random step. Lock, Unlock and the freeze price hold the price fixed. Save
 * and Load store the runtime fields through ES2 under keys prefixed with _CoinCode. Initialize
 * must run before Load and CalculatePrice, because both index into the history list it creates.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BaseCoin : MonoBehaviour
{
    public UICoinContent _UICoinContent;

    [Space(15f)]
    [Header("Read Only")]
    [Space(5f)]
    public int _CoinIndex;
    /// <summary>
    /// Read only by Initialize to lock the coin at start; after that the live lock state is
    /// _isLock.
    /// </summary>
    public bool _CoinLock;
    public string _CoinName;
    public string _CoinCode;
    public string _CoinIconName;
    /// <summary>
    /// Seeds the whole history, is the price while locked, and is what ChangeBasePrice(float)
    /// scales and ChangeBasePrice() restores.
    /// </summary>
    public long _BasePrice;
    /// <summary>
    /// These config bounds are copied into the ToApply fields by Initialize; CalculatePrice never
    /// reads them directly.
    /// </summary>
    public long _BaseRangeMin;
    public long _BaseRangeMax;
    public long _ExtRangeMin;
    public long _ExtRangeMax;
    /// <summary>
    /// Probabilities of a 1%, 3%, 7% or 15% move, used by CalculatePrice as cumulative buckets; any
    /// part of the random roll above their sum gives no move.
    /// </summary>
    public float _Rate_1;
    public float _Rate_3;
    public float _Rate_7;
    public float _Rate_15;
    public long _MiningCount;

    /// <summary>
    /// Fractions of _BasePriceToApply used by ChangeBasePrice, so 0.1 puts the band at 90% to 110%
    /// of the centre.
    /// </summary>
    public float _BaseRangePercentage;
    public float _ExtRangePercentage;
    /// <summary>
    /// -1 means no freeze; CalculatePrice pins the price only when this is above 0.
    /// </summary>
    public long _FreezePrice;

    [Space(5f)]
    public long _BasePriceToApply;
    public long _BaseRangeMinToApply;
    public long _BaseRangeMaxToApply;
    public long _ExtRangeMinToApply;
    public long _ExtRangeMaxToApply;

    [Space(5f)]
    public long _CurrentPrice;
    public long _PurchaseAvgPrice;
    public long _NumberOfPurchase;
    public long _PlayerHoldings;

    public Color _UpColor;
    public Color _DrawColor;
    public Color _DownColor;

    [HideInInspector]
    public List<long> _PriceHistory;
    public const int _HistoryLength = 200;
    [HideInInspector]
    public bool
        _isRunStaticEvent,
        _isRunDynamicEvent,
        _isUp;
    /// <summary>
    /// Saved and restored by Save and Load; while true, CalculatePrice sets the price to
    /// _BasePrice.
    /// </summary>
    public bool _isLock;

    [Space(15f)]
    [Header("Design Area")]
    [Space(5f)]
    public float _FluctuatingPriceFactor = 1.0f;
    [HideInInspector]
    public int _RunEventIndex = -1;
    
    public void Initialize()
    {
        _PriceHistory = new List<long>(_HistoryLength);
        for (int i = 0; i < _HistoryLength; i++)
        {
            // Filling every slot makes the chart start flat at the base price and lets
            // CalculatePrice read the last entry on its first call.
            _PriceHistory.Add(_BasePrice);
        }

        _BasePriceToApply = _BasePrice;
        _BaseRangeMinToApply = _BaseRangeMin;
        _BaseRangeMaxToApply = _BaseRangeMax;
        _ExtRangeMinToApply = _ExtRangeMin;
        _ExtRangeMaxToApply = _ExtRangeMax;

        _FreezePrice = -1;

        if (_CoinLock)
        {
            Lock();
        }

        // Resources.Load returns null when nothing exists at the path and the as cast gives null
        // for a non-Sprite asset, so a wrong _CoinIconName leaves the image without a sprite.
        _UICoinContent._CoinIcon.sprite = Resources.Load("UI/Icons/Coin/" + _CoinIconName, typeof(Sprite)) as Sprite;
    }

    /// <summary>
    /// Writes each runtime field under _CoinCode plus the field name, so a code ABC stores the
    /// current price under "ABC_CurrentPrice". The shared Global._StringBuilder is cleared before
    /// every key, so nothing else may use it during the call.
    /// </summary>
    public void Save()
    {
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_FreezePrice");
        ES2.Save(_FreezePrice, Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_BasePriceToApply");
        ES2.Save(_BasePriceToApply, Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_BaseRangeMinToApply");
        ES2.Save(_BaseRangeMinToApply, Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_BaseRangeMaxToApply");
        ES2.Save(_BaseRangeMaxToApply, Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_ExtRangeMinToApply");
        ES2.Save(_ExtRangeMinToApply, Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_ExtRangeMaxToApply");
        ES2.Save(_ExtRangeMaxToApply, Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_CurrentPrice");
        ES2.Save(_CurrentPrice, Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_PurchaseAvgPrice");
        ES2.Save(_PurchaseAvgPrice, Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_NumberOfPurchase");
        ES2.Save(_NumberOfPurchase, Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_PlayerHoldings");
        ES2.Save(_PlayerHoldings, Global._StringBuilder.ToString());



        // One key per entry, from _PriceHistory_0 to _PriceHistory_199, oldest first.
        for (int i = 0; i < _PriceHistory.Count; i++)
        {
            Global._StringBuilder.Length = 0;
            Global._StringBuilder.Append(_CoinCode);
            Global._StringBuilder.Append("_PriceHistory_");
            Global._StringBuilder.Append(i);
            ES2.Save(_PriceHistory[i], Global._StringBuilder.ToString());
        }



        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_RunEventIndex");
        ES2.Save(_RunEventIndex, Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_isRunStaticEvent");
        ES2.Save(_isRunStaticEvent, Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_isRunDynamicEvent");
        ES2.Save(_isRunDynamicEvent, Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_isLock");
        ES2.Save(_isLock, Global._StringBuilder.ToString());
    }
    /// <summary>
    /// Reads back the keys Save writes. The list must already hold _HistoryLength entries from
    /// Initialize, because this loop only overwrites existing slots and never adds any.
    /// </summary>
    public void Load()
    {
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_FreezePrice");
        _FreezePrice = ES2.Load<long>(Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_BasePriceToApply");
        _BasePriceToApply = ES2.Load<long>(Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_BaseRangeMinToApply");
        _BaseRangeMinToApply = ES2.Load<long>(Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_BaseRangeMaxToApply");
        _BaseRangeMaxToApply = ES2.Load<long>(Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_ExtRangeMinToApply");
        _ExtRangeMinToApply = ES2.Load<long>(Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_ExtRangeMaxToApply");
        _ExtRangeMaxToApply = ES2.Load<long>(Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_CurrentPrice");
        _CurrentPrice = ES2.Load<long>(Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_PurchaseAvgPrice");
        _PurchaseAvgPrice = ES2.Load<long>(Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_NumberOfPurchase");
        _NumberOfPurchase = ES2.Load<long>(Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_PlayerHoldings");
        _PlayerHoldings = ES2.Load<long>(Global._StringBuilder.ToString());



        for (int i = 0; i < _PriceHistory.Count; i++)
        {
            Global._StringBuilder.Length = 0;
            Global._StringBuilder.Append(_CoinCode);
            Global._StringBuilder.Append("_PriceHistory_");
            Global._StringBuilder.Append(i);
            _PriceHistory[i] = ES2.Load<long>(Global._StringBuilder.ToString());
        }



        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_RunEventIndex");
        // Read as int to match the int field that Save stores; the other values are read as long
        // or bool the same way.
        _RunEventIndex = ES2.Load<int>(Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_isRunStaticEvent");
        _isRunStaticEvent = ES2.Load<bool>(Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_isRunDynamicEvent");
        _isRunDynamicEvent = ES2.Load<bool>(Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append(_CoinCode);
        Global._StringBuilder.Append("_isLock");
        _isLock = ES2.Load<bool>(Global._StringBuilder.ToString());





        // Shows the average purchase price only while the player holds some of this coin;
        // otherwise it shows the not-yet-bought label.
        if (_PlayerHoldings > 0)
        {
            _UICoinContent._PurchasePrice.gameObject.SetActive(true);
            _UICoinContent._DontBuyYet.gameObject.SetActive(false);
        }
        else
        {
            _UICoinContent._PurchasePrice.gameObject.SetActive(false);
            _UICoinContent._DontBuyYet.gameObject.SetActive(true);
        }

        // Goes through Lock or Unlock rather than only setting the flag, so the UI matches and an
        // unlocked coin with a freeze price gets its history flattened.
        if (_isLock)
        {
            Lock();
        }
        else
        {
            Unlock();
        }
    }

    public void Lock()
    {
        _isLock = true;
        _UICoinContent.LockCoin();
    }
    /// <summary>
    /// Besides clearing the lock, a stored freeze price overwrites every history entry, so the
    /// chart shows a flat line at that price.
    /// </summary>
    public void Unlock()
    {
        _isLock = false;
        _UICoinContent.UnlockCoin();

        if (_FreezePrice != -1)
        {
            for (int i = 0; i < _HistoryLength; i++)
            {
                _PriceHistory[i] = _FreezePrice;
            }
        }
    }

    /// <summary>
    /// Only stores the value; it takes effect on the next CalculatePrice when above 0, and on the
    /// next Unlock.
    /// </summary>
    public void SetFreezePrice(long value)
    {
        _FreezePrice = value;
    }

    /// <summary>
    /// Also resets _CurrentPrice to _BasePrice, so calling it after Load replaces the loaded price.
    /// </summary>
    public void SetUI()
    {
        _UICoinContent._CoinName.text = _CoinName;
        _UICoinContent._CoinCode.text = string.Format("({0})", _CoinCode);
        _UICoinContent._PurchasePrice.text = _PurchaseAvgPrice.ToString();

        _CurrentPrice = _BasePrice;
    }

    /// <summary>
    /// Example: _BasePrice 1000, factor 1.5, _BaseRangePercentage 0.1 and _ExtRangePercentage 0.3
    /// give a centre of 1500, a base band of 1350 to 1650 and an extended band of 1050 to 1950.
    /// Each long times float product is computed in float and truncated toward zero.
    /// </summary>
    public void ChangeBasePrice(float multiplyFactor)
    {
        _BasePriceToApply = (long)(_BasePrice * multiplyFactor);
        _BaseRangeMinToApply = (long)(_BasePriceToApply * (1.0f - _BaseRangePercentage));
        _BaseRangeMaxToApply = (long)(_BasePriceToApply * (1.0f + _BaseRangePercentage));
        _ExtRangeMinToApply = (long)(_BasePriceToApply * (1.0f - _ExtRangePercentage));
        _ExtRangeMaxToApply = (long)(_BasePriceToApply * (1.0f + _ExtRangePercentage));
    }
    /// <summary>
    /// Same band math, but the argument is the new centre itself rather than a multiple of
    /// _BasePrice.
    /// </summary>
    public void ChangeBasePrice(long value)
    {
        _BasePriceToApply = value;
        _BaseRangeMinToApply = (long)(_BasePriceToApply * (1.0f - _BaseRangePercentage));
        _BaseRangeMaxToApply = (long)(_BasePriceToApply * (1.0f + _BaseRangePercentage));
        _ExtRangeMinToApply = (long)(_BasePriceToApply * (1.0f - _ExtRangePercentage));
        _ExtRangeMaxToApply = (long)(_BasePriceToApply * (1.0f + _ExtRangePercentage));
    }
    /// <summary>
    /// Puts the centre back at _BasePrice and recomputes the bands from the current percentages.
    /// </summary>
    public void ChangeBasePrice()
    {
        _BasePriceToApply = _BasePrice;
        _BaseRangeMinToApply = (long)(_BasePriceToApply * (1.0f - _BaseRangePercentage));
        _BaseRangeMaxToApply = (long)(_BasePriceToApply * (1.0f + _BaseRangePercentage));
        _ExtRangeMinToApply = (long)(_BasePriceToApply * (1.0f - _ExtRangePercentage));
        _ExtRangeMaxToApply = (long)(_BasePriceToApply * (1.0f + _ExtRangePercentage));
    }

    /// <summary>
    /// Chooses the next price in priority order: a locked coin gets _BasePrice, a freeze price
    /// above 0 pins it, and otherwise the price takes a random step. In every case it then updates
    /// the label and pushes the price into the history.
    /// </summary>
    public void CalculatePrice()
    {
        if (_isLock)
        {
            _CurrentPrice = _BasePrice;
        }
        else if (_FreezePrice > 0)
        {
            _CurrentPrice = _FreezePrice;
        }
        else
        {
            float fluctuatingPrice = 0.0f;
            // Random.value lies in [0,1]. With rates 0.4, 0.3, 0.2 and 0.1, a roll of 0.65 falls
            // in the 3% bucket because 0.4 <= 0.65 < 0.7. A roll at or past the sum of all four
            // rates leaves the step at 0.
            float ratio = Random.value;
            if (ratio < _Rate_1)
            {
                fluctuatingPrice = 0.01f;
            }
            else if (ratio < _Rate_1 + _Rate_3)
            {
                fluctuatingPrice = 0.03f;
            }
            else if (ratio < _Rate_1 + _Rate_3 + _Rate_7)
            {
                fluctuatingPrice = 0.07f;
            }
            else if (ratio < _Rate_1 + _Rate_3 + _Rate_7 + _Rate_15)
            {
                fluctuatingPrice = 0.15f;
            }

            // borderline is the chance out of 10000 that the step goes down. It is 50% inside the
            // base band, 44% below it and 40% at or under the extended minimum, 56% above it and
            // 60% at or over the extended maximum, so the price is pulled back toward the band.
            int borderline = 5000;
            if (_CurrentPrice < _BaseRangeMinToApply)
            {
                if (_CurrentPrice > _ExtRangeMinToApply)
                {
                    borderline = 4400;
                }
                else if (_CurrentPrice <= _ExtRangeMinToApply)
                {
                    borderline = 4000;
                }
            }
            else if (_CurrentPrice > _BaseRangeMaxToApply)
            {
                if (_CurrentPrice < _ExtRangeMaxToApply)
                {
                    borderline = 5600;
                }
                else if (_CurrentPrice >= _ExtRangeMaxToApply)
                {
                    borderline = 6000;
                }
            }

            // Random.Range with int arguments excludes 10000, so the roll spans 0 to 9999 and a
            // borderline of 4400 makes 4400 of 10000 outcomes negative.
            if (Random.Range(0, 10000) < borderline)
            {
                fluctuatingPrice *= -1;
            }
            
            // Example: price 1000, a 0.03 step and both factors at 1 give 30. The product is taken
            // in double, and the cast below truncates toward zero, so 30.9 would add 30.
            double val = ((double)_CurrentPrice * fluctuatingPrice)
                * _FluctuatingPriceFactor
                * Singleton<PlayManager>.Instance._GlobalFluctuatingPriceFactor;

            // A step smaller than one unit would truncate to 0 and leave cheap coins stuck, so it
            // becomes 0 or a full unit; for example, price 20 with a 3% step gives 0.6.
            if (val < 1 && val > 0)
            {
                // 五五分讓玩家沒買的時候還是有感覺
                if (Random.value < 0.5f)
                {
                    val = 0;
                }
                else
                {
                    val = 1;
                }
            }
            else if (val > -1 && val < 0)
            {
                if (Random.value < 0.5f)
                {
                    val = 0;
                }
                else
                {
                    val = -1;
                }
            }

            _CurrentPrice += (long)val;

            // A price below 1 becomes 1, so a coin never sticks at 0.
            if (_CurrentPrice < 1)
            {
                _CurrentPrice = 1;
            }
        }
        // The #,### format prints nothing for 0, so a zero average purchase price leaves that
        // label empty.
        _UICoinContent._CurrentPrice.text = string.Format("{0:#,###}", _CurrentPrice);
        _UICoinContent._PurchasePrice.text = string.Format("{0:#,###}", _PurchaseAvgPrice); 

        // The arrow and colour compare the new price with the player's average purchase price, not
        // with the previous price.
        if (_PlayerHoldings > 0)
        {
            if (_PurchaseAvgPrice > _CurrentPrice)
            {
                _UICoinContent._CurrentPrice.color = _DownColor;
                _UICoinContent._CurrentPrice.text = _UICoinContent._CurrentPrice.text + " ▼";
            }
            else if (_PurchaseAvgPrice < _CurrentPrice)
            {
                _UICoinContent._CurrentPrice.color = _UpColor;
                _UICoinContent._CurrentPrice.text = _UICoinContent._CurrentPrice.text + " ▲";
            }
            else
            {
                _UICoinContent._CurrentPrice.color = _DrawColor;
                _UICoinContent._CurrentPrice.text = _UICoinContent._CurrentPrice.text + " ━";
            }
        }
        else
        {
            _UICoinContent._CurrentPrice.color = _DrawColor;
        }

        // The newest history entry is still the previous price here, because the new price is
        // appended only after this comparison.
        _isUp = _PriceHistory[_HistoryLength - 1] < _CurrentPrice;

        // Adding and then removing the first entry keeps the list at _HistoryLength and shifts the
        // plotted line one step left.
        _PriceHistory.Add(_CurrentPrice);
        _PriceHistory.RemoveAt(0);
    }
}
