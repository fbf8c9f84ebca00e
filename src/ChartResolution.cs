/*
 * Places the chart's top and low anchor points vertically for the screen shape once, at Awake. The
 * main camera's aspect picks one of five inspector Vector2 values: x is the top offset and y the
 * low offset, both added to the camera's y, while each point keeps its own x and gets z = 0.
 * ChartRenderer reads these anchors on each UpdateChart, so the line follows where they end up.
 */
using UnityEngine;

public class ChartResolution : MonoBehaviour
{
    public Transform _ChartTopPoint, _ChartLowPoint;

    public Vector2
        _TopLow_3_4,
        _TopLow_2_3,
        _TopLow_10_16,
        _TopLow_3_5,
        _TopLow_9_16 = new Vector2();

    private void Awake()
    {
        // Thresholds are tested from widest to narrowest and the first match wins. 0.75 is 3:4,
        // 0.6666667 is 2:3, 0.625 is 10:16 and 0.6 is 3:5, with anything narrower using the 9:16
        // values. An aspect of 0.7 therefore uses _TopLow_2_3, and with the camera at y 0 and
        // _TopLow_2_3 = (4, -3) the top anchor goes to y 4 and the low anchor to y -3.
        if (Camera.main.aspect >= .75f)
        {
            _ChartTopPoint.position = new Vector3(_ChartTopPoint.position.x,
                Camera.main.transform.position.y + _TopLow_3_4.x,
                0);
            _ChartLowPoint.position = new Vector3(_ChartLowPoint.position.x,
                Camera.main.transform.position.y + _TopLow_3_4.y,
                0);
        }
        else if (Camera.main.aspect >= .6666667f)
        {
            _ChartTopPoint.position = new Vector3(_ChartTopPoint.position.x,
                Camera.main.transform.position.y + _TopLow_2_3.x,
                0);
            _ChartLowPoint.position = new Vector3(_ChartLowPoint.position.x,
                Camera.main.transform.position.y + _TopLow_2_3.y,
                0);
        }
        else if (Camera.main.aspect >= .625f)
        {
            _ChartTopPoint.position = new Vector3(_ChartTopPoint.position.x,
                Camera.main.transform.position.y + _TopLow_10_16.x,
                0);
            _ChartLowPoint.position = new Vector3(_ChartLowPoint.position.x,
                Camera.main.transform.position.y + _TopLow_10_16.y,
                0);
        }
        else if (Camera.main.aspect >= .6f)
        {
            _ChartTopPoint.position = new Vector3(_ChartTopPoint.position.x,
                Camera.main.transform.position.y + _TopLow_3_5.x,
                0);
            _ChartLowPoint.position = new Vector3(_ChartLowPoint.position.x,
                Camera.main.transform.position.y + _TopLow_3_5.y,
                0);
        }
        else
        {
            _ChartTopPoint.position = new Vector3(_ChartTopPoint.position.x,
                Camera.main.transform.position.y + _TopLow_9_16.x,
                0);
            _ChartLowPoint.position = new Vector3(_ChartLowPoint.position.x,
                Camera.main.transform.position.y + _TopLow_9_16.y,
                0);
        }
    }
}
