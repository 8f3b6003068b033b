// Stand-in for UnityEngine.SceneManagement and UnityEngine.Events: loading a scene destroys every
// root object not kept with DontDestroyOnLoad, then raises sceneLoaded.
namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    using UnityEngine.Events;

    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public Scene(string name) { }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }

        internal static void RaiseSceneLoaded(Scene scene)
        {
            if (sceneLoaded != null) sceneLoaded(scene, LoadSceneMode.Single);
        }
    }
}
