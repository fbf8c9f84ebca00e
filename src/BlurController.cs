/*
 * Each frame copies _BlurSize into the Image material's "_Radius" float, so changes show
 * immediately.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlurController : MonoBehaviour
{
    private Image _MyImage;
    public float _BlurSize = 1.0f;

    private void Awake()
    {
        _MyImage = GetComponent<Image>();
    }

    private void Update()
    {
        _MyImage.material.SetFloat("_Radius", _BlurSize);
    }
}
