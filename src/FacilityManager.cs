/*
 * Holds the facility tables, the placed facilities and shared figures that facilities write, such
 * as the trading robot's rates and run state. It totals the facilities' subscription prices, power
 * prices and reward factors. It also manages community news: AddNews appends an entry and flags
 * each Community facility, NewsTick ages entries, and NewsPlating sorts, trims and displays them.
 * Initialize must run before AddNews or NewsPlating, which use _NewsList without a null check.
 */
using Google2u;
using System;
using System.Collections.Generic;
using UnityEngine;

public class FacilityManager : Singleton<FacilityManager>
{
    // public facilities
    public Facility_Community _tbCommunity;
    public Facility_CreditRating _tbCreditRating;
    public Facility_TradingBot _tbTradingBot;
    public Facility_Mining _tbMining;
    public MiningSub _tbMiningSub;
    public Facility_Power _tbPower;

    public BaseFacility[] _Facilities;

    // specification
    [Header("Read Only")]
    public int _CommunitySlot;

    public float _CommissionRate;
    // 자동 거래 로봇
    public float _InvestmentRate;
    /// <summary>
    /// TradingBot sets _InvestmentRate and this rate from its level row, and uses _CanTrading and
    /// _TradingTick for its single active run.
    /// </summary>
    public float _ProfitRate;
    public long _TradingTick;
    public bool _CanTrading;
    // 채굴
    public int _MiningSlot;
    public int _GCSlot;
    public Mining.eState[] _MiningState;
    public long[] _MiningTick;
    public int[] _NumberOfGC;
    public float _DiscountRate;

    // 뉴스
    [HideInInspector] public List<NewsInfo> _NewsList;

    public void Initialize()
    {
        _NewsList = new List<NewsInfo>();
    }

    /// <summary>
    /// Hides every panel first so only the focused facility's panel is left active.
    /// </summary>
    public void TurnOnFacilityPanel()
    {
        for (int i = 0; i < _Facilities.Length; i++)
            _Facilities[i]._FacilityPanel.SetActive(false);

        PlayManager.Instance._FocusFacility._FacilityPanel.SetActive(true);
    }

    public void TurnOffFacilityPanel()
    {
        for (int i = 0; i < _Facilities.Length; i++)
            _Facilities[i]._FacilityPanel.SetActive(false);
    }

    /// <summary>
    /// AssetManagementManager adds this total to GetTotalPowerPrice as the weekly facility
    /// management cost.
    /// </summary>
    public long GetTotalSubscriptionPrice()
    {
        long totalSubscriptionPrice = 0;
        for (int i = 0; i < _Facilities.Length; i++)
            totalSubscriptionPrice += _Facilities[i]._CurrentFacilitySubscriptionPrice;

        return totalSubscriptionPrice;
    }

    public long GetTotalPowerPrice()
    {
        long totalPowerPrice = 0;
        for (int i = 0; i < _Facilities.Length; i++)
            totalPowerPrice += _Facilities[i]._CurrentFacilityPowerPrice;

        return totalPowerPrice;
    }

    /// <summary>
    /// Sums each facility's GetFactor, then scales by 50, truncates, adds 100 and multiplies by
    /// 10000. For example, factors summing to 1.3 give (100 + 65) * 10000 = 1,650,000, and no
    /// facilities give 1,000,000.
    /// </summary>
    public long Reward()
    {
        // 모든 시설들을 돌면서
        // 시설당 보너스
        // 도달 레벨 당 보너스
        // 총 합

        double totalBonus = 0;
        for (int i = 0; i < _Facilities.Length; i++)
            totalBonus += _Facilities[i].GetFactor();

        return (100 + ((long)(50 * totalBonus))) * 10000;
    }

    public void NewsTick()
    {
        // NewsPlating uses these ages to decide which entries to drop.
        if (_NewsList != null)
        {
            for (int i = 0; i < _NewsList.Count; i++)
            {
                _NewsList[i]._NewsLife += 1;
            }
        }
    }

    // 뉴스 추가
    public void AddNews(int index, string news, bool isStatic = false)
    {
        NewsInfo newInfo = new NewsInfo(index, news, isStatic);
        if (_NewsList.Count == 0)
        {
            _NewsList.Add(newInfo);
        }
        else
        {
            // Inserting at Count appends, the same as Add.
            _NewsList.Insert(_NewsList.Count, newInfo);
        }

        // Community에 NEW 마크 출력
        for (int i = 0; i < _Facilities.Length; i++)
        {
            if (_Facilities[i] is Community)
            {
                (_Facilities[i] as Community)._UICommunity._NewNewsMark.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Static news sorts first, and entries of the same kind compare equal. List.Sort is not
    /// stable, so their relative order may change.
    /// </summary>
    public int NewsComparer(NewsInfo news1, NewsInfo news2)
    {
        // 떨이 뉴스 우선순위로 정렬
        
        // 첫 번째 인수가 떨이 뉴스가 아니고, 두번 째 인수가 떨이 뉴스일 경우
        if (!news1._isStatic && news2._isStatic)
        {
            return 1;
        }
        
        // 첫 번째 인수가 떨이 뉴스고, 두번 째 인수가 떨이 뉴스가 아닐 경우
        if (news1._isStatic && !news2._isStatic)
        {
            return -1;
        }
        
        return 0;
    }
    
    // 뉴스 정리
    public void NewsPlating()
    {
        _NewsList.Sort(NewsComparer);

        // 슬롯보다 뉴스가 많으면
        if (_NewsList.Count > _CommunitySlot)
        {
            // Walks backwards so RemoveAt does not shift unvisited entries. Static news is dropped
            // past age 2 and other news past age 1. Trimming runs only when the list is over
            // capacity and may still leave more entries than slots.
            for (int i = _NewsList.Count - 1; i >= 0; i--)
            {
                // 떨이 상품 뉴스이면 3일 이전 뉴스를 지우고
                if (_NewsList[i]._isStatic)
                {
                    if (_NewsList[i]._NewsLife > 2)
                    {
                        _NewsList.RemoveAt(i);
                    }
                }
                // 커뮤니티 뉴스면 1일 이전 뉴스를 지움
                else
                {
                    if (_NewsList[i]._NewsLife > 1)
                    {
                        _NewsList.RemoveAt(i);
                    }
                }
            }
        }

        // 커뮤니티에 뉴스 뿌림
        for (int i = 0; i < _Facilities.Length; i++)
        {
            if (_Facilities[i] is Community)
            {
                // Slots below _CommunitySlot show sorted news, or a blank once news runs out;
                // slots beyond it show "X". For example, 3 slots, 5 text fields and 2 news give:
                // news, news, blank, X, X.
                for (int j = 0; j < (_Facilities[i] as Community)._UICommunity._NewsSlotTextArray.Length; j++)
                {
                    if (j < _CommunitySlot)
                    {
                        if (_NewsList.Count > j)
                            (_Facilities[i] as Community)._UICommunity._NewsSlotTextArray[j].text = _NewsList[j]._News;
                        else
                            (_Facilities[i] as Community)._UICommunity._NewsSlotTextArray[j].text = string.Empty;
                    }
                    else
                    {
                        (_Facilities[i] as Community)._UICommunity._NewsSlotTextArray[j].text = "X";
                    }
                }
            }
        }
    }
}
