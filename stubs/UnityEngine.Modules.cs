// A stand-in of Unity's UI and scenes.
namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        public static int? sceneToLoad;
        /// <summary>
        /// Only records the index, unlike Unity, which loads the scene.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => sceneToLoad = sceneBuildIndex;
    }
}
