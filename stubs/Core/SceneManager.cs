// Stand-in for UnityEngine.SceneManagement and AsyncOperation (Unity engine core): loading scenes by name,
// built by the player's registered builders, and the sceneLoaded event.
using UnityEngine.Events;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; }
        public int buildIndex { get; }

        internal Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }
    }

    public static class SceneManager
    {
        static Scene active;
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => Runtime.RequestLoad(sceneName, false);
        /// <summary>
        /// An index outside the registered scenes reaches RequestLoad as a null name, so the error
        /// names no scene, where Unity's error names the build index.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => Runtime.RequestLoad(Runtime.SceneName(sceneBuildIndex), false);
        public static AsyncOperation LoadSceneAsync(string sceneName) => Runtime.RequestLoad(sceneName, true);

        internal static void SetActive(Scene scene) => active = scene;
        internal static void RaiseLoaded() => sceneLoaded?.Invoke(active, LoadSceneMode.Single);
    }
}
