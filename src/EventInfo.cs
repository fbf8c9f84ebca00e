/*
 * Tracks one event's run and cooldown cycle and its saved progress. EventStart begins a run and
 * posts the event's headline as news. Each EventUpdate then advances _ElapsedTime by the play
 * manager's time flow factor and returns a sine-shaped power. The event moves from run to cooldown
 * once Duration is reached, and back to idle once CoolTime is reached. CanEventStart is true only
 * when idle, and Save and Load store just the four runtime fields under keys built from
 * _EventIndex.
 */
using UnityEngine;

public class EventInfo {
    // 전역 이벤트 유무
    public bool _IsStaticEvent;
    // 이벤트 번호
    public int _EventIndex;
    // 이벤트 대상 인덱스
    public int _CoinIndex;
    // 이벤트 발생 확률
    public float _Probability;
    // 이벤트 가중치
    public float _Weight;
    // 이벤트 지속시간 (단위: 일)
    public int _Duration;
    // 이벤트 쿨타임 (단위: 일)
    public int _CoolTime;
    // 이벤트 대상의 프리즈 금액
    public int _FreezePrice;
    // 이벤트 데이터
    public int _OccurrenceDay;
    // 이벤트 헤드라인
    public string _Headline;

    // 이벤트 유무
    public bool _IsRun;
    // 쿨다운 유무
    public bool _IsCoolDown;
    // 경과된 시간
    public long _ElapsedTime;
    // 벤트 발생 횟수
    public int _OccurrenceCount;

    public void Save() {
        // Keys take the form EventInfo_5_IsRun for index 5, so _EventIndex must be set before Save
        // or Load and must differ between events.
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("EventInfo_");
        Global._StringBuilder.Append(_EventIndex);
        Global._StringBuilder.Append("_IsRun");
        ES2.Save(_IsRun, Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("EventInfo_");
        Global._StringBuilder.Append(_EventIndex);
        Global._StringBuilder.Append("_IsCoolDown");
        ES2.Save(_IsCoolDown, Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("EventInfo_");
        Global._StringBuilder.Append(_EventIndex);
        Global._StringBuilder.Append("_ElapsedTime");
        ES2.Save(_ElapsedTime, Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("EventInfo_");
        Global._StringBuilder.Append(_EventIndex);
        Global._StringBuilder.Append("_OccurrenceCount");
        ES2.Save(_OccurrenceCount, Global._StringBuilder.ToString());
    }

    public void Load() {
        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("EventInfo_");
        Global._StringBuilder.Append(_EventIndex);
        Global._StringBuilder.Append("_IsRun");
        _IsRun = ES2.Load<bool>(Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("EventInfo_");
        Global._StringBuilder.Append(_EventIndex);
        Global._StringBuilder.Append("_IsCoolDown");
        _IsCoolDown = ES2.Load<bool>(Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("EventInfo_");
        Global._StringBuilder.Append(_EventIndex);
        Global._StringBuilder.Append("_ElapsedTime");
        _ElapsedTime = ES2.Load<long>(Global._StringBuilder.ToString());

        Global._StringBuilder.Length = 0;
        Global._StringBuilder.Append("EventInfo_");
        Global._StringBuilder.Append(_EventIndex);
        Global._StringBuilder.Append("_OccurrenceCount");
        _OccurrenceCount = ES2.Load<int>(Global._StringBuilder.ToString());
    }

    /// <summary>
    /// Does not check CanEventStart, so callers decide whether the event may start. Each start adds
    /// one to _OccurrenceCount.
    /// </summary>
    public void EventStart() {
        _IsRun = true;
        _ElapsedTime = 0;
        _OccurrenceCount++;
        Singleton<FacilityManager>.Instance.AddNews(_EventIndex, _Headline, _IsStaticEvent);
        Singleton<PlayManager>.Instance._IsNewNews = true;
    }
    public void EventStop() {
        _IsRun = false;
        _IsCoolDown = true;
        _ElapsedTime = 0;
    }

    /// <summary>
    /// 이벤트 정보를 갱신하는 함수
    /// </summary>
    /// <returns>
    /// EventPower값을 반환한다.
    /// </returns>
    public float EventUpdate() {
        // Run and cooldown share one half sine over Duration+CoolTime. With Duration 2 and
        // CoolTime 2, run steps at elapsed 0 and 1 give 0 and 0.71, and cooldown steps at elapsed
        // 0 and 1 give 1 and 0.71, so power peaks as cooldown begins.
        float eventPower = 0;
        if (_IsRun == true) {
            // The update that switches phase returns 0 and resets the clock, so cooldown counts
            // from zero.
            if (_ElapsedTime >= _Duration) {
                _IsRun = false;
                _IsCoolDown = true;
                _ElapsedTime = 0;
                eventPower = 0;
            }
            else {
                _IsRun = true;
                // Power is computed before elapsed advances, so the first update after EventStart
                // returns 0.
                eventPower = Mathf.Sin(((float)_ElapsedTime / (_Duration + _CoolTime)) * Mathf.PI);
                _ElapsedTime += Singleton<PlayManager>.Instance._TimeFlowFactor;
            }
        }
        else if (_IsCoolDown == true) {

            // A negative cool time returns 0 without advancing time, so the event stays in
            // cooldown and cannot start again.
            if(_CoolTime < 0) {
                return 0;
            }

            // Ending cooldown returns 0 but still advances elapsed below; GetElapsedTime hides
            // that leftover value by returning 0 once the event is idle.
            if(_ElapsedTime >= _CoolTime) {
                _IsCoolDown = false;
                eventPower = 0;
            }
            else {
                eventPower = Mathf.Sin((((float)_ElapsedTime + _Duration) / (_Duration + _CoolTime)) * Mathf.PI);
            }
            _ElapsedTime += Singleton<PlayManager>.Instance._TimeFlowFactor;
        }

        return eventPower;
    }
    public bool IsRun() {
        return _IsRun;
    }
    public bool CanEventStart() {
        if (_IsRun) return false;
        if (_IsCoolDown) return false;
        return true;
    }
    public long GetElapsedTime() {
        if (_IsRun || _IsCoolDown) {
            return _ElapsedTime;
        }
        else {
            return 0;
        }
    }
    public long GetOccurrenceCount() {
        return _OccurrenceCount;
    }
}
