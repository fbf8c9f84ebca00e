/*
 * Opens _URL with Application.OpenURL when its click handler is called.
 */
using UnityEngine;

public class OpenWebURL : MonoBehaviour
{
    public string _URL = string.Empty;

    public void OnClickURL()
    {
        Application.OpenURL(_URL);
    }
}
