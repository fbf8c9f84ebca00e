using UnityEngine;

/// <summary>
/// No behaviour is defined yet for Start or Update.
/// </summary>
public class LanguageSelect : MonoBehaviour
{
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
