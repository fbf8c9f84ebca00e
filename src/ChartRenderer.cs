/*
 * Draws the focused coin's price history from PlayManager as a line. UpdateChart finds the lowest
 * and highest history values, maps each entry linearly between _LowPoint and _TopPoint, and labels
 * the max, min and current price markers. TurnOnChart and TurnOffChart show or hide the line and
 * all its labels together. Awake must run first, because it sizes the position buffer.
 */
using TMPro;
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class ChartRenderer : MonoBehaviour
{
    public Camera _ChartCamera;
    public GameObject _ChartName;
    public GameObject _ChartHoldings;

    public Transform _TopPoint;
    public Transform _LowPoint;
    public ChartPoint _ChartMaxPoint;
    public ChartPoint _ChartCurPoint;
    public ChartPoint _ChartMinPoint;

    private LineRenderer _LineRenderer;
    private Vector3 _MinValue = Vector3.zero;
    private Vector3 _MaxValue = Vector3.zero;
    private Vector3[] _Positions;
    private float _HorizonInterval;
    private long _MaxValueLong;
    private long _MinValueLong;

    private void Awake()
    {
        _LineRenderer = GetComponent<LineRenderer>();
        // UpdateChart reads one history entry per position.
        _LineRenderer.positionCount = BaseCoin._HistoryLength;
        _HorizonInterval = 4.4f;
        _Positions = new Vector3[BaseCoin._HistoryLength];

        // The max and min markers are placed once here; UpdateChart only changes their text and
        // moves the current-price marker.
        _ChartMaxPoint.transform.position = _TopPoint.transform.position;
        _ChartMinPoint.transform.position = _LowPoint.transform.position;
    }

    public void UpdateChart()
    {
        float val = 0.0f;
        long valLong = 0;
        // -1 marks min and max as unset, so the first history entry seeds both values.
        _MinValue.y = -1;
        _MaxValue.y = -1;
        for (int i = 0; i < _Positions.Length; i++)
        {
            _Positions[i] = Vector3.zero;
            valLong = Singleton<PlayManager>.Instance._FocusCoin._PriceHistory[i];
            val = valLong;

            if (val < _MinValue.y || _MinValue.y < 0)
            {
                _MinValue.y = val;
                _MinValueLong = valLong;
            }
            if (val > _MaxValue.y || _MaxValue.y < 0)
            {
                _MaxValue.y = val;
                _MaxValueLong = valLong;
            }
        }

        for (int i = 0; i < _Positions.Length; i++)
        {
            val = Singleton<PlayManager>.Instance._FocusCoin._PriceHistory[i];
            float f = 0.0f;

            // A flat history has zero spread. In that case f stays 0 and the whole line sits on
            // _LowPoint, which avoids dividing by zero.
            if ((_MaxValue.y - _MinValue.y) != 0)
            {
                f = (val - _MinValue.y) / (_MaxValue.y - _MinValue.y);
            }
            // x runs in steps of 4.4 from 104.4 for i = 0 to 980 for i = 199, with the oldest
            // price on the left. y lies f of the way from _LowPoint to _TopPoint, so f = 0.5 is
            // midway.
            _Positions[i].Set(
                100f + (_HorizonInterval * (i + 1))
                , Vector3.Lerp(_LowPoint.position, _TopPoint.position, f).y
                , 0);
        }

        // 設置線圖
        _LineRenderer.SetPositions(_Positions);

        // 設置最高點的數值
        _ChartMaxPoint.SetText(string.Format("{0:#,###}", _MaxValueLong));

        // 設置現在價格
        _ChartCurPoint.SetText(string.Format("{0:#,###}", Singleton<PlayManager>.Instance._FocusCoin._CurrentPrice));

        // 設置最低點的數值
        _ChartMinPoint.SetText(string.Format("{0:#,###}", _MinValueLong));

        // The current-price marker follows the newest, rightmost point of the line.
        _ChartCurPoint.SetPositionY(_Positions[_Positions.Length - 1].y);
    }

    public void TurnOnChart()
    {
        _LineRenderer.enabled = true;

        _ChartName.gameObject.SetActive(true);
        _ChartMaxPoint.gameObject.SetActive(true);
        _ChartCurPoint.gameObject.SetActive(true);
        _ChartMinPoint.gameObject.SetActive(true);
        _ChartHoldings.gameObject.SetActive(true);
    }
    public void TurnOffChart()
    {
        _LineRenderer.enabled = false;

        _ChartName.gameObject.SetActive(false);
        _ChartMaxPoint.gameObject.SetActive(false);
        _ChartCurPoint.gameObject.SetActive(false);
        _ChartMinPoint.gameObject.SetActive(false);
        _ChartHoldings.gameObject.SetActive(false);
    }
}
