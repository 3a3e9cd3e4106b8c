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
    // The growth panels: crafting, merging, upgrades, stats, relics, skills, skins and equipment.
    public static void Growth()
    {
        var arrows = Add<ArrowMgrUI>("ArrowMgrUI");
        Add<InvenMakeUI>("InvenMakeUI", ui => ui.InvenMgrUIPanel = arrows.gameObject);
        Add<AutoMakeMgrUI>("AutoMakeMgrUI");
        Add<AutoMergeMgrUI>("AutoMergeMgrUI");
        Add<ArrowUpgradeMgrUI>("ArrowUpgradeMgrUI");
        Add<ArrowSCBtnMgrUI>("ArrowSCBtnMgrUI");
        Add<UpgradeMgrUI>("UpgradeMgrUI");
        Add<StatMgrUI>("StatMgrUI");
        Add<RelicsMgrUI>("RelicsMgrUI");
        Add<SkillMgrUI>("SkillMgrUI");
        Add<IngameSkillMgrUI>("IngameSkillMgrUI");
        Add<SkinMgrUI>("SkinMgrUI", ui => { With<Button>(ui.infoUI.goldUI); With<Button>(ui.infoUI.upUI); });
        // One slot per ItemParts, in order; the ring and the necklace open at stages 100 and 300.
        Add<InvenMgrUI>("InvenMgrUI", ui =>
        {
            ui.itemUpgradeUI.gameObject.SetActive(false);
            foreach (ItemParts parts in Enum.GetValues(typeof(ItemParts)))
            {
                var slot = new GameObject(parts.ToString());
                slot.transform.SetParent(ui.transform, false);
                slot.AddComponent<Button>();
                slot.AddComponent<InvenUI>().clear = parts == ItemParts.RING ? 100 : parts == ItemParts.NECK ? 300 : 0;
            }
        });
    }
    static void Quests() { }
    static void Online() { }
    static void Shop() { }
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
