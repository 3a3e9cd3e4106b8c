// Stand-in for Unity's SceneManager: a load, at the end of the frame, destroys what is not kept
// with DontDestroyOnLoad and reports the scene as loaded; the start creates the scene's objects.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active = new Scene { name = "intro" };
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;

        internal static void Loaded(string name)
        {
            active = new Scene { name = name };
            Debug.Log("Scene loaded: " + name);
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
