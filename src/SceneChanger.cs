/*
 * Loads the scene named _NextSceneName once _WaitTime seconds of scaled time have passed, using a
 * coroutine that SceneChange starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour
{
    public string _NextSceneName;
    public float _WaitTime = 2.2f;

    public void SceneChange()
    {
        StartCoroutine(SceneChangeAfterWaitSecond());
    }

    IEnumerator SceneChangeAfterWaitSecond()
    {
        yield return new WaitForSeconds(_WaitTime);

        SceneManager.LoadScene(_NextSceneName);
    }
}
