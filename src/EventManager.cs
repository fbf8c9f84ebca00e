/*
 * Builds one EventInfo list from the static and dynamic event tables and applies those events to
 * coins found through PlayManager. Initialize must run first. NewStaticEvent and NewDynamicEvent
 * start events and mark the target coin with flags and _RunEventIndex. EventTick then advances
 * every event on each call: it moves a running event's coin price and clears a coin's marks once
 * the event that set them has stopped.
 */
using Google2u;
using System.Collections.Generic;
using UnityEngine;

public class EventManager : Singleton<EventManager>
{
    // 일러스트레이션 데이터
    public StaticEvents _tbStaticEvents;
    public DynamicEvents _tbDynamicEvents;

    // 리스트
    [HideInInspector] public List<EventInfo> _EventInfoList;
    
    // 임시 코인
    BaseCoin _TempCoin;
    /// <summary>
    /// Scratch values reused across loop iterations; they carry nothing between calls.
    /// </summary>
    float lerpValue;

    public void Initialize()
    {
        // 리스트 초기화
        _EventInfoList = new List<EventInfo>();

        // 정적 이벤트 데이터 로드
        for (int i = 0; i < _tbStaticEvents.Rows.Count; i++)
        {
            // The loop index is cast to the table's row id, so rows are read in table order, with
            // static rows ahead of dynamic ones.
            StaticEventsRow staticEventsRow = _tbStaticEvents.GetRow((StaticEvents.rowIds)i);
            EventInfo eventInfo = new EventInfo();

            eventInfo._IsStaticEvent = true;
            eventInfo._EventIndex = staticEventsRow._EventIndex;
            eventInfo._CoinIndex = staticEventsRow._CoinIndex;
            eventInfo._Probability = staticEventsRow._Probability;
            eventInfo._Weight = staticEventsRow._Weight;
            eventInfo._Duration = staticEventsRow._Duration;
            eventInfo._CoolTime = staticEventsRow._CoolTime;
            eventInfo._FreezePrice = staticEventsRow._FreezePrice;
            eventInfo._OccurrenceDay = staticEventsRow._OccurrenceDay;
            eventInfo._Headline = staticEventsRow._Headline;
            
            _EventInfoList.Add(eventInfo);
        }

        // 동적 이벤트 데이터 로드
        for (int i = 0; i < _tbDynamicEvents.Rows.Count; i++)
        {
            DynamicEventsRow dynamicEventsRow = _tbDynamicEvents.GetRow((DynamicEvents.rowIds)i);
            EventInfo eventInfo = new EventInfo();

            eventInfo._IsStaticEvent = false;
            eventInfo._EventIndex = dynamicEventsRow._EventIndex;
            eventInfo._CoinIndex = dynamicEventsRow._CoinIndex;
            eventInfo._Probability = dynamicEventsRow._Probability;
            eventInfo._Weight = dynamicEventsRow._Weight;
            eventInfo._Duration = dynamicEventsRow._Duration;
            eventInfo._CoolTime = dynamicEventsRow._CoolTime;
            eventInfo._FreezePrice = dynamicEventsRow._FreezePrice;
            eventInfo._OccurrenceDay = dynamicEventsRow._OccurrenceDay;
            eventInfo._Headline = dynamicEventsRow._Headline;

            _EventInfoList.Add(eventInfo);
        }
    }

    public void EventTick()
    {
        for (int i = 0; i < _EventInfoList.Count; i++)
        {
            // EventUpdate runs for every event, running or not. Its return is used only as the
            // interpolation factor below.
            lerpValue = _EventInfoList[i].EventUpdate();

            // 이벤트가 실행중일 때
            if (_EventInfoList[i].IsRun())
            {
                _TempCoin = PlayManager.Instance.FindCoinWithIndex(_EventInfoList[i]._CoinIndex);

                if (_TempCoin != null)
                {
                    // A negative freeze price means a price swing. The base-price factor moves
                    // from 1 toward _Weight, and Mathf.Lerp clamps lerpValue to [0,1], so weight
                    // 1.5 at 0.5 gives 1.25. Otherwise the coin is held at the freeze price on
                    // every tick.
                    if (_EventInfoList[i]._FreezePrice < 0)
                        _TempCoin.ChangeBasePrice(Mathf.Lerp(1, _EventInfoList[i]._Weight, lerpValue));
                    else
                    {
                        _TempCoin.SetFreezePrice(_EventInfoList[i]._FreezePrice);
                        _TempCoin.ChangeBasePrice(_EventInfoList[i]._FreezePrice);
                    }
                }
            }
            // 이벤트가 끝났을 때
            else
            {
                _TempCoin = PlayManager.Instance.FindCoinWithIndex(_EventInfoList[i]._CoinIndex);

                if (_TempCoin != null)
                {
                    // Only the event recorded in _RunEventIndex clears the coin. This way a
                    // stopped event sharing the coin cannot cancel another event still running on
                    // it. The -1 passed here is the value NewStaticEvent treats as no freeze.
                    if (_TempCoin._RunEventIndex == _EventInfoList[i]._EventIndex)
                    {
                        _TempCoin.SetFreezePrice(-1);
                        _TempCoin._RunEventIndex = -1;
                        _TempCoin._isRunStaticEvent = false;
                        _TempCoin._isRunDynamicEvent = false;
                    }
                }
                else
                {
                    // Reached when no coin matches an idle event's _CoinIndex.
                    Debug.LogError("Check This MESSAGE");
                }
            }
        }
    }

    public void NewStaticEvent()
    {
        for (int i = 0; i < _EventInfoList.Count; i++)
        {
            // 정적 이벤트이면
            // 이벤트가 발생한 적이 없고
            // 오늘이 이벤트 실행하는 날이면
            if (_EventInfoList[i]._IsStaticEvent &&
                _EventInfoList[i].CanEventStart() &&
                _EventInfoList[i].GetOccurrenceCount() == 0 &&
                PlayerData.Instance._Days == _EventInfoList[i]._OccurrenceDay)
            {
                // Without a coin the event stays at zero occurrences and is retried on later calls
                // while _Days still equals _OccurrenceDay.
                _TempCoin = PlayManager.Instance.FindCoinWithIndex(_EventInfoList[i]._CoinIndex);
                if (_TempCoin != null)
                {
                    _EventInfoList[i].EventStart();
                    // Any freeze price other than -1 pins the coin and unlocks it. Static events
                    // do not check the coin's lock or its dynamic-event flag.
                    if (_EventInfoList[i]._FreezePrice != -1)
                    {
                        _TempCoin.SetFreezePrice(_EventInfoList[i]._FreezePrice);
                        _TempCoin.Unlock();
                    }
                    _TempCoin._isRunStaticEvent = true;
                    _TempCoin._RunEventIndex = _EventInfoList[i]._EventIndex;
                    _TempCoin.ChangeBasePrice();
                }
            }
        }
    }

    public void NewDynamicEvent()
    {
        for (int i = 0; i < _EventInfoList.Count; i++)
        {
            // 동적 이벤트이면
            if (!_EventInfoList[i]._IsStaticEvent && _EventInfoList[i].CanEventStart())
            {
                // 이벤트가 끝나있을 때
                // 정적 이벤트가 실행중이 아니고
                // 동적 이벤트가 실행중이 아니고
                // 잠겨있지 않고
                // 확률적으로 일어날 때
                _TempCoin = PlayManager.Instance.FindCoinWithIndex(_EventInfoList[i]._CoinIndex);

                // Random.value lies in [0,1], so _Probability 0.1 starts the event on roughly one
                // call in ten. Setting _isRunDynamicEvent makes later dynamic events for the same
                // coin skip it in the same pass.
                if (_TempCoin != null &&
                    !_TempCoin._isRunStaticEvent &&
                    !_TempCoin._isRunDynamicEvent &&
                    !_TempCoin._isLock &&
                    Random.value < _EventInfoList[i]._Probability)
                {
                    _EventInfoList[i].EventStart();
                    _TempCoin._isRunDynamicEvent = true;
                    _TempCoin._RunEventIndex = _EventInfoList[i]._EventIndex;
                    _TempCoin.ChangeBasePrice();
                }
            }
        }
    }
}
