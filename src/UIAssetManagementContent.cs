/*
 * Makes this entry the only focused one in AssetManagementManager's list: it hides every entry's
 * focus image first and then shows its own.
 */
using UnityEngine;

public class UIAssetManagementContent : MonoBehaviour
{
    public GameObject _FocusImage;

    public void OnClickContent()
    {
        for (int i = 0; i < Singleton<AssetManagementManager>.Instance._UIAssetManagementContent.Length; ++i)
        {
            Singleton<AssetManagementManager>.Instance._UIAssetManagementContent[i]._FocusImage.SetActive(false);
        }

        _FocusImage.SetActive(true);
    }
}
