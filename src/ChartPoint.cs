/*
 * One labelled chart marker: it moves vertically to a given height and shows a price text.
 */
using TMPro;
using UnityEngine;

public class ChartPoint : MonoBehaviour
{
    public Transform _MyTransform;
    public LineRenderer _LineRenderer;
    public TextMeshPro _Text;

    public void SetPositionY(float newY)
    {
        _MyTransform.position = new Vector3(_MyTransform.position.x, newY, _MyTransform.position.z);
    }

    public void SetText(string text)
    {
        _Text.text = text;
    }

    /// <summary>
    /// Appends to the current text, so call SetText first or arrows pile up.
    /// </summary>
    public void SetArrow(bool isUp)
    {
        if (isUp)
        {
            _Text.text += "↑";
        }
        else
        {
            _Text.text += "↓";
        }
    }
}
