// Stand-in for UnityEngine.SceneManagement (Unity engine): scene files are not written; a scene is built by
// the host program's table (StandIn.Engine.SceneBuilder) at the end of the frame that asked for it.
using System;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }

        public bool isLoaded => name != null && Engine.LoadedScenes.Contains(name);

        public bool IsValid() => name != null;

        public GameObject[] GetRootGameObjects()
        {
            // A scene that is not loaded is not refused here, unlike Unity, which throws an
            // ArgumentException; the stub just returns the roots tagged with that name.
            string own = name;
            return Engine.Roots().Where(g => g.scene == own).ToArray();
        }
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) => Engine.RequestScene(sceneName, false, null);

        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            Engine.RequestScene(sceneName, mode == LoadSceneMode.Additive, op);
            return op;
        }

        public static Scene GetSceneByName(string name) => new Scene { name = Engine.LoadedScenes.Contains(name) ? name : null };

        public static Scene GetActiveScene() => new Scene { name = Engine.ActiveScene };

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            Engine.ActiveScene = scene.name;
            return true;
        }

        internal static void RaiseLoaded(string name, bool additive)
            => sceneLoaded?.Invoke(new Scene { name = name }, additive ? LoadSceneMode.Additive : LoadSceneMode.Single);
    }
}
