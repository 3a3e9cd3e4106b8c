// The scenes' own objects, created as Unity would load them from the scene files: each object is
// built inactive, given what the scene holds beside its fields (components its code gets from its
// own object, sized arrays), then activated, so Awake sees it whole.
using System;
using System.Reflection;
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
                Options(true);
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
    static void Shop() { }

    // The intro holds the kept AudioMgr and the title; the ingame scene the option panel's controls.
    static void Options(bool intro = false)
    {
        Add<DialogManager>("DialogManager", d => Array.ForEach(new Component[] { d.title, d.message, d.yes, d.no }, c => c.transform.SetParent(d.panel.transform)));
        var languages = Enum.GetNames(typeof(LanguageType));
        if (intro)
        {
            Add<AudioMgr>("AudioMgr", a =>
            {
                a.bgClips = Clips("ingame", "victory", "battle");
                a.effectClips = Clips("buttonClicked", "die", "damage", "coin", "itemGet");
            });
            Add<TitleUI>("TitleUI", t => Array.ForEach(languages, l => Child<Image>(t, l)));
            return;
        }
        Add<SoundOnOffUI>("SoundOnOffUI", s => { With<Button>(s); s.images = new[] { Child<Image>(s, "on"), Child<Image>(s, "off") }; });
        Add<AudioUI>("AudioUI", a => With<Button>(a));
        Add<EffectOnOffUI>("EffectOnOffUI", e => { With<Button>(e); e.images = new[] { Child<Image>(e, "on"), Child<Image>(e, "off") }; });
        Add<SetBGVolumeUI>("SetBGVolumeUI", s => With<Slider>(s));
        Add<SetEffVolumeUI>("SetEffVolumeUI", s => With<Slider>(s));
        Add<LocalizingOption>("LocalizingOption", o =>
        {
            With<Dropdown>(o);
            typeof(LocalizingOption).GetField("isDropdown", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, true);
        });
        foreach (var l in languages)
            Add<LanguageButtonUI>(l, b => { With<Button>(b); b.GetComponent<Button>().onClick.AddListener(() => b.Change(l)); });
    }

    static AudioClip[] Clips(params string[] names) => Array.ConvertAll(names, n => new AudioClip { name = n });

    static T Child<T>(Component parent, string name) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go.AddComponent<T>();
    }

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
