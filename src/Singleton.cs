using UnityEngine;

/// <summary>
/// Gives one shared instance of T: the scene's own, found on first use and kept, or a new one on a
/// new GameObject when the scene has none. After a scene reload the kept instance is destroyed, so
/// the next call finds the new scene's.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _Instance;

    public static T Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = FindObjectOfType<T>();

                if (_Instance == null)
                {
                    _Instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }

            return _Instance;
        }
    }
}
