// The scenes' own objects, created as Unity would load them from the scene files: each object is
// built inactive, given what the scene holds beside its fields (components its code gets from its
// own object, sized arrays), then activated, so Awake sees it whole.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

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
                Add<IntroUI>("IntroUI", ui => With<Image>(ui.fade));
                Add<InAppPurchaser>("InAppPurchaser");
                Options();
                break;
            case "loading":
                Loading();
                break;
            case "ingame":
                Play();
                Modes();
                Growth();
                Quests();
                Online();
                Shop();
                Options();
                break;
            case "battle":
                Battle();
                break;
        }
    }

    // Each part of the game adds its scene objects below.
    static void Loading() { }
    static void Play() { }
    static void Modes() { }
    static void Battle() { }
    static void Growth() { }
    static void Quests() { }
    static void Online() { }
    static void Shop()
    {
        Add<ShopBtnUI>("ShopBtnUI");
        Add<BannerActiveUI>("BannerPanel");
    }
    static void Options() { }

    /// <summary>Adds components to the object of a scene field, as the scene's editor would have.</summary>
    public static void With<T>(Component field) where T : Component => field.gameObject.AddComponent<T>();

    static T Add<T>(string name, Action<T> setup = null) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(false);
        var c = go.AddComponent<T>();
        setup?.Invoke(c);
        go.SetActive(true);
        return c;
    }
}
