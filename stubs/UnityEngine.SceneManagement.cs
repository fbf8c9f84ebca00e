// Stand-in for Unity's scene manager: loads the scene that StandIn.Host registered under the name,
// at the end of the current frame.
using StandIn;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.RequestLoad(sceneName);
    }
}
