// The scenes' own objects, created as Unity would load them from the scene files.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
    /// <summary>Creates the first scene and, from then on, each scene's objects when it loads.</summary>
    public static void Begin()
    {
        SceneManager.sceneLoaded += (scene, mode) => Create(scene.name);
        Create("intro");
    }

    public static void Create(string name)
    {
        switch (name)
        {
            case "intro":
                Add<Main>("Main");
                Add<GSGSLoginMgr>("GSGSLoginMgr");
                Add<IdAccountUI>("IdAccountUI");
                Add<IntroUI>("IntroUI");
                break;
        }
    }

    static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();
}
