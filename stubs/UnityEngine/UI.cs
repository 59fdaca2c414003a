// Stand-in for Unity's UI (Text, Image, Button), scene manager and event-system namespace: only
// the members the scripts and the example host call.
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public float fillAmount = 1;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name => Engine.SceneName(buildIndex);
        public GameObject[] GetRootGameObjects() => Engine.objects.Where(o => o.transform.parent == null).ToArray();
    }

    public static class SceneManager
    {
        // The load completes at the end of the current frame.
        public static void LoadScene(int sceneBuildIndex)
        {
            if (Engine.SceneName(sceneBuildIndex) == null) Debug.Log("Scene " + sceneBuildIndex + " is not in the build settings");
            else Engine.pendingScene = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            int index = Engine.SceneIndex(sceneName);
            if (index < 0) Debug.Log("Scene '" + sceneName + "' is not in the build settings");
            else LoadScene(index);
        }

        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.sceneIndex };
    }
}

namespace UnityEngine.EventSystems
{
}
