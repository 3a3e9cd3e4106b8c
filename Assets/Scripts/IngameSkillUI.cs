/*
 * Runs one in-battle skill button. Init reads the skill level from PlayerPrefs, locks the button
 * at level 0 and works out the cooldown. A click checks cooldown, death and mana, then either
 * fires the skill at once or hands it to IngameSkillMgrUI so the player can pick an area. Use
 * spends the mana and runs the Cool coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class IngameSkillUI : MonoBehaviour
{
    public Image image;
    public Image coolImage;
    public Image whiteImage;

    private SkillScript script;

    Button btn;

    bool isCool;

    private int lv;

    private float cooltime;

    int id;
    
    private void Awake()
    {
        btn = GetComponent<Button>();
        btn.onClick.AddListener(() => OnClicked());

        coolImage.fillAmount = 1;
    }

    public SkillScript GetSkill()
    {
        return script;
    }
    
    public bool IsActive()
    {
        return isCool;
    }
    
    public void Init(SkillScript _script , int _id)
    {
        script = _script;
        id = _id;
        image.sprite = Singleton<ScriptMgr>.Instance.GetSprite(script.image, SpritesType.SKILL);

        lv = PlayerPrefs.GetInt("SKILL_LV" + script.index);
        // At level 0 or below the button stays disabled and the full overlay set in Awake covers
        // it.
        bool show = lv <= 0;

        btn.enabled = !show;
        coolImage.enabled = show;

        // Example: coolTime 10 and addtime 1 at level 2 give a 12 second cooldown.
        cooltime = script.coolTime + (lv * script.addtime);
    }

    /// <summary>
    /// Unlocks the button with an empty overlay and a 0.1 second white flash.
    /// </summary>
    public void Active()
    {
        btn.enabled = true;
        coolImage.fillAmount = 0.0f;
        whiteImage.enabled = true;
        Invoke("Disable", 0.1f);
    }

    void OnClicked()
    {
        if (isCool)
        {
            return;
        }

        Player player = SingletonMonoBehaviour<GameMgr>.Instance.GetPlayer();
        if (player.isDie)
        {
            return;
        }
        if (player.currMp < script.mp)
        {
            SingletonMonoBehaviour<UImgr>.Instance.ShowEx(
                SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("마나가 부족합니다"));
            return;
        }
        
        if (script.useType == SkilUseType.DIRECT)
        {
            Use();
        }
        else if (script.useType == SkilUseType.AREA_SELECT)
        {
            // Area skills spend no mana here, because Use runs later on the touch; mana is only
            // checked at this point.
            SingletonMonoBehaviour<IngameSkillMgrUI>.Instance.Set(script, id);
        }

        // The quest is counted at click time, even for an area skill that has not been placed yet.
        Singleton<QuestMgr>.Instance.Add(QuestType.USE_SKILL);

        if (!string.IsNullOrEmpty(script.howto))
        {
            SingletonMonoBehaviour<UImgr>.Instance.ShowEx(
                SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(script.howto));
        }
    }

    public void Use()
    {
        Player player = SingletonMonoBehaviour<GameMgr>.Instance.GetPlayer();
        if (script.castingTime > 0.0f)
        {
            player.SkillCasting(script);
        }
        else
        {
            player.UseSkill(script);
        }

        player.SetMp(-script.mp);
        StartCoroutine("Cool");
    }
    
    /// <summary>
    /// isCool blocks clicks until fillAmount reaches 1. With a cooltime of 2, the fill is 0.5 after
    /// one second.
    /// </summary>
    IEnumerator Cool()
    {
        isCool = true;
        
        coolImage.enabled = true;
        float time = 0.0f;
        while (true)
        {
            time += Time.deltaTime;
            coolImage.fillAmount = time / cooltime;
            if (time >= cooltime)
            {
                break;
            }

            yield return null;
        }

        coolImage.enabled = false;
        whiteImage.enabled = true;

        // Disable is called by name, so renaming that method stops the white flash from being
        // cleared.
        Invoke("Disable" , 0.1f);    
            
        isCool = false;
    }

    void Disable()
    {
        whiteImage.enabled = false;
    }
}
