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
    // Quests, attendance and dia gifts with their notifier, the tutorial, the buff buttons and the
    // game speed button.
    public static void Quests()
    {
        var icon = Add<NotifyColorChange>("QuestNotify", c => c.gameObject.AddComponent<Image>());
        var notify = Add<NotifyMgr>("NotifyMgr", n =>
        {
            n.attendanceCheck.gameObject.SetActive(false);
            n.notifys = new[] { icon };
        });
        Add<DiaGiftMgrUI>("DiaGiftMgrUI");
        // Four steps: the first and third panels go on by their own clicks, the others by crafting
        // and by buying the first upgrade.
        Add<MainUI>("MainUI", m =>
        {
            var t = m.tutoMgr;
            t.gameObject.SetActive(false);
            t.AttendanceCheck = notify.attendanceCheck.btn;
            t.objs = new TutoObjs[4];
            for (int i = 0; i < 4; i++)
            {
                t.objs[i] = new TutoObjs { list = new GameObject[0] };
                var panel = new GameObject("Panel" + i);
                panel.transform.SetParent(t.transform, false);
                panel.AddComponent<Button>();
                panel.AddComponent<TutoPanelUI>().isNext = i % 2 == 0;
            }
        });
        Add<CollTimerMgr>("CollTimerMgr");
        Add<WindowBuffMgrUI>("WindowBuffMgrUI");
        Add<BuffMgrUI>("BuffMgrUI", b =>
        {
            var auto = new GameObject("Auto");
            auto.transform.SetParent(b.transform, false);
            auto.AddComponent<Button>().onClick.AddListener(b.OnAutoClicked);
        });
        Add<BuffSpeedUI>("BuffSpeedUI", b => { b.gameObject.AddComponent<Button>(); b.gameObject.AddComponent<Image>(); });
    }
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
