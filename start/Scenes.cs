// The scenes' own objects, created as Unity would load them from the scene files: each object is
// built inactive, given what the scene holds beside its fields (components its code gets from its
// own object, sized arrays), then activated, so Awake sees it whole.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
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
                Add<GPGSLoginMgr>("GPGSLoginMgr");
                Add<IdAccountUI>("IdAccountUI");
                Add<IntroUI>("IntroUI", ui => With<Image>(ui.fade));
                Audio();
                Add<InAppPurchaser>("InAppPurchaser");
                Options(true);
                break;
            case "main":
                Options(true);
                Add<Button>("Start", b => b.onClick.AddListener(SingletonMonoBehaviour<Main>.Instance.OnStart));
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
    static void Loading() => Add<LoadingMgr>("LoadingMgr");

    // The sound manager, kept across scenes, with a clip for each name the game plays.
    static void Audio() => Add<AudioMgr>("AudioMgr", a =>
    {
        a.bgClips = Clips("ingame", "victory", "battle");
        a.effectClips = Clips("buttonClicked", "coin", "damage", "die", "itemGet");
    });

    static AudioClip[] Clips(params string[] names) => Array.ConvertAll(names, n => new AudioClip { name = n });

    // The stage: the player stands left, npcs come in from the right at heights 2 to 10.
    static void Play()
    {
        Add<Camera>("Main Camera", c => { c.tag = "MainCamera"; c.transform.position = new Vector3(0f, 6f, -10f); c.orthographicSize = 6f; });
        Add<StageMgr>("StageMgr", s =>
        {
            s.playerPoint.position = new Vector3(-6f, 6f, 0f);
            s.npcPoint.position = new Vector3(9f, 6f, 0f);
            s.bossPoint.position = new Vector3(9f, 6f, 0f);
            s.boxPoint.position = new Vector3(10f, 10f, 0f);
            With<Animation>(s.stageName);
            var area = s.gameObject.AddComponent<BoxCollider2D>();
            area.offset = new Vector2(4f, 6f);
            area.size = new Vector2(10f, 8f);
        });
        Add<BackGroundScrollMgr>("BackGroundScrollMgr", b =>
        {
            b.array = new GameObject[Enum.GetValues(typeof(GameModeType)).Length];
            for (int i = 0; i < b.array.Length; i++)
            {
                b.array[i] = new GameObject(((GameModeType)i).ToString());
                b.array[i].transform.SetParent(b.transform);
            }
        });
        Add<EffectMgr>("EffectMgr");
        Add<ProjectileMgr>("ProjectileMgr");
        Add<BoxSpawnMgr>("BoxSpawnMgr");
        Edge<BoxReleaseTrigger>(-12f);
        Edge<ColledProjRelease>(14f);
        Add<GoldUI>("GoldUI");
        Add<TimerText>("TimerText");
        var ui = Add<UImgr>("UImgr", u =>
        {
            With<Image>(u.fade);
            u.fade.speed = 2f;
            u.fade.isDisable = true;
            u.userPanel = new[] { new GameObject("UserPanel") };
            u.userPanel[0].transform.SetParent(u.transform);
            foreach (Component panel in new Component[] { u.exText, u.newItem, u.chaReward, u.rankReward, u.result })
                panel.gameObject.SetActive(false);
        });
        Add<ReturnMainSceneUI>("ReturnMainSceneUI", r => r.gameObject.AddComponent<Button>()).transform.SetParent(ui.canvas);
        Panel<StageSelectUI>();
        var game = Add<GameMgr>("GameMgr");
        Hud("GiveUp", game.GiveUp);
        Hud("ReturnMain", game.ReturnMain);
    }

    // A closed panel on the HUD's canvas, given what the scene holds under it, and the HUD's
    // buttons that open and close it.
    static void Panel<T>(Action<T> fill = null) where T : Component
    {
        var panel = new GameObject(typeof(T).Name);
        panel.SetActive(false);
        var t = panel.AddComponent<T>();
        if (fill != null) fill(t);
        panel.transform.SetParent(SingletonMonoBehaviour<UImgr>.Instance.canvas);
        Hud("Open" + panel.name, () => panel.SetActive(true));
        Hud("Close" + panel.name, () => panel.SetActive(false));
    }

    // A button on the HUD's canvas.
    static void Hud(string name, UnityAction click) =>
        Add<Button>(name, b => b.onClick.AddListener(click)).transform.SetParent(SingletonMonoBehaviour<UImgr>.Instance.canvas);

    // A tall trigger at the stage's edge.
    static void Edge<T>(float x) where T : Component => Add<T>(typeof(T).Name, t =>
    {
        t.transform.position = new Vector3(x, 6f, 0f);
        var c = t.gameObject.AddComponent<BoxCollider2D>();
        c.isTrigger = true;
        c.size = new Vector2(1f, 30f);
    });

    // The boss and defense stage lists, closed, and the battle entry on the HUD's canvas.
    static void Modes()
    {
        Panel<BossStageMgrUI>();
        Panel<DefenseStageMgrUI>();
        Add<BattleEnterUI>("BattleEnterUI").transform.SetParent(SingletonMonoBehaviour<UImgr>.Instance.canvas);
    }

    // The battle: the player on the left, the opponent on the right turned to face left; the
    // result panels wait closed under BattleUI.
    static void Battle()
    {
        Add<StageMgr>("StageMgr", s =>
        {
            s.playerPoint.position = new Vector3(-6f, 6f, 0f);
            s.npcPoint.position = new Vector3(6f, 6f, 0f);
            s.npcPoint.rotation = Quaternion.Euler(0f, 180f, 0f);
        });
        Add<EffectMgr>("EffectMgr");
        Add<ProjectileMgr>("ProjectileMgr");
        var ui = Add<BattleUI>("BattleUI");
        foreach (Component panel in new Component[] { Add<VictoryUI>("VictoryUI"), Add<DefeatUI>("DefeatUI") })
        {
            panel.transform.SetParent(ui.transform);
            panel.gameObject.SetActive(false);
        }
        Add<GameMgr>("GameMgr");
    }

    // The growth panels on the HUD's canvas: crafting, merging, upgrades, stats, relics, skills,
    // skins and equipment.
    static void Growth()
    {
        var canvas = SingletonMonoBehaviour<UImgr>.Instance.canvas;
        var arrows = Add<ArrowMgrUI>("ArrowMgrUI");
        arrows.transform.SetParent(canvas);
        Add<InvenMakeUI>("InvenMakeUI", ui => ui.InvenMgrUIPanel = arrows.gameObject).transform.SetParent(canvas);
        Add<AutoMakeMgrUI>("AutoMakeMgrUI").transform.SetParent(canvas);
        Add<AutoMergeMgrUI>("AutoMergeMgrUI").transform.SetParent(canvas);
        Add<ArrowUpgradeMgrUI>("ArrowUpgradeMgrUI").transform.SetParent(canvas);
        Add<ArrowSCBtnMgrUI>("ArrowSCBtnMgrUI").transform.SetParent(canvas);
        Add<UpgradeMgrUI>("UpgradeMgrUI").transform.SetParent(canvas);
        Add<StatMgrUI>("StatMgrUI").transform.SetParent(canvas);
        Add<RelicsMgrUI>("RelicsMgrUI").transform.SetParent(canvas);
        Add<SkillMgrUI>("SkillMgrUI").transform.SetParent(canvas);
        Add<IngameSkillMgrUI>("IngameSkillMgrUI").transform.SetParent(canvas);
        Add<SkinMgrUI>("SkinMgrUI", ui => { With<Button>(ui.infoUI.goldUI); With<Button>(ui.infoUI.upUI); }).transform.SetParent(canvas);
        // The equipment panel, closed: one slot per equipment part, in ItemParts order, each awake
        // with its button before the panel checks it; the ring and the necklace open at stages 100
        // and 300.
        Panel<InvenMgrUI>(ui =>
        {
            ui.itemUpgradeUI.gameObject.SetActive(false);
            for (var parts = ItemParts.WEAPON; parts < ItemParts.ARROW; parts++)
            {
                var slot = new GameObject(parts.ToString());
                slot.AddComponent<Button>();
                slot.AddComponent<InvenUI>().clear = parts == ItemParts.RING ? 100 : parts == ItemParts.NECK ? 300 : 0;
                slot.transform.SetParent(ui.transform, false);
            }
        });
    }
    // Quests, attendance and dia gifts with their notifier, and the buff, auto and speed buttons
    // on the HUD's canvas, which the tutorial locks until it ends.
    static void Quests()
    {
        var canvas = SingletonMonoBehaviour<UImgr>.Instance.canvas;
        var icon = Add<NotifyColorChange>("QuestNotify", c => c.gameObject.AddComponent<Image>());
        Add<NotifyMgr>("NotifyMgr", n =>
        {
            n.attendanceCheck.gameObject.SetActive(false);
            n.notifys = new[] { icon };
        });
        Add<DiaGiftMgrUI>("DiaGiftMgrUI");
        Add<CollTimerMgr>("CollTimerMgr");
        Add<WindowBuffMgrUI>("WindowBuffMgrUI").transform.SetParent(canvas);
        Add<BuffMgrUI>("BuffMgrUI", b =>
        {
            var auto = new GameObject("Auto");
            auto.transform.SetParent(b.transform, false);
            auto.AddComponent<Button>().onClick.AddListener(b.OnAutoClicked);
        }).transform.SetParent(canvas);
        Add<BuffSpeedUI>("BuffSpeedUI", b => { b.gameObject.AddComponent<Button>(); b.gameObject.AddComponent<Image>(); })
            .transform.SetParent(canvas);
    }

    // The main panel's tutorial, in four steps: the first and third panels go on by their own
    // clicks, the others by crafting and by buying the first upgrade.
    static void Tutorial(MainUI m)
    {
        var t = m.tutoMgr;
        t.gameObject.SetActive(false);
        t.canvas = SingletonMonoBehaviour<UImgr>.Instance.canvas.gameObject;
        t.AttendanceCheck = SingletonMonoBehaviour<NotifyMgr>.Instance.attendanceCheck.btn;
        t.step2 = SingletonMonoBehaviour<InvenMakeUI>.Instance.btn;
        t.objs = new TutoObjs[4];
        for (int i = 0; i < 4; i++)
        {
            t.objs[i] = new TutoObjs { list = new GameObject[0] };
            var panel = new GameObject("Panel" + i);
            panel.transform.SetParent(t.transform, false);
            panel.AddComponent<Button>();
            panel.AddComponent<TutoPanelUI>().isNext = i % 2 == 0;
        }
    }
    // The ranking panel, closed on the HUD's canvas (opening it loads the list), and the main
    // panel, which asks for a rank reward.
    static void Online()
    {
        Panel<RankingMgrUI>();
        Add<MainUI>("MainUI", Tutorial);
    }

    // The shop on the HUD's canvas, with a buy button for each product (adskip's on its own object).
    static void Shop()
    {
        Add<ShopBtnUI>("ShopBtnUI", s =>
        {
            foreach (var id in new[] { InAppPurchaser.dia1, InAppPurchaser.dia2, InAppPurchaser.dia3, InAppPurchaser.dia4 })
                Child<Button>(s, id).onClick.AddListener(() => s.BuyProductID(id));
            s.adskip.AddComponent<Button>().onClick.AddListener(() => s.BuyProductID(InAppPurchaser.adskip));
        }).transform.SetParent(SingletonMonoBehaviour<UImgr>.Instance.canvas);
        Add<BannerActiveUI>("BannerPanel");
    }

    // The intro and the main screen hold the title; the ingame scene the option panel's controls.
    static void Options(bool intro = false)
    {
        Add<DialogManager>("DialogManager", d => Array.ForEach(new Component[] { d.title, d.message, d.yes, d.no }, c => c.transform.SetParent(d.panel.transform)));
        var languages = Enum.GetNames(typeof(LanguageType));
        if (intro)
        {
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
