// Stand-in for the engine's UI (UnityEngine.UI) and scene loading (UnityEngine.SceneManagement).
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
        public Color color;
    }

    public class Image : MonoBehaviour { public Sprite sprite; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene asked for last, kept for the host, which then lays it out.
        public static string loaded;

        public static void LoadScene(string sceneName)
        {
            Engine.Unload(keep: true);
            loaded = sceneName;
        }
    }
}
