/*
 * Shows one arrow tier's sprite, name and current special ability as a row, and lets the player
 * spend gems to roll a new ability for that tier. Init stores the tier's script, and
 * ChangeLanguage reads it, so Init must run before any language change. Both build the ability
 * text the same way from InvenMgr's per-tier list. A click checks the gem balance, deducts the
 * price, plays feedback, has InvenMgr.AddSC replace the tier's ability, and then redraws the text
 * from that list.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rerolls a tier's special ability for gems. diaPrice holds the gem price, fixed at 5.
/// </summary>
public class ArrowSCBtnUI : MonoBehaviour
{
	public Image image;
	public Text nameStr;
	public Text valusStr;

	public Button btn;
	
	public Text goldStr;

	ArrowScript script;

	int diaPrice = 5;

	void Awake()
	{
		btn.onClick.AddListener(() => {
			OnClicked();
		});

		// The price label is set only once, because diaPrice never changes.
		goldStr.text = diaPrice.ToCalcValue();
		// Subscribed here and removed in OnDestroy, so a destroyed row is not left on the static
		// event.
		LanguageMgr.OnChangeLanguage += ChangeLanguage;
	}

	void OnDestroy()
	{
		LanguageMgr.OnChangeLanguage -= ChangeLanguage;
	}

	void ChangeLanguage()
	{
		nameStr.text = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguageArrow(script.name);
		// This list is indexed by tier index, so it needs an entry for every tier in ArrowScript.
		SpecificCapabilityInfo scInfo = Singleton<InvenMgr>.Instance.specificCapabilityInfoList[script.index];
		// -1 means no ability has been rolled yet.
		if (scInfo.index == Define.INVALIID_INDEX)
		{
			valusStr.text = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("특수 능력 없음");
		}
		else
		{
			SpecificCapabilityScript sc = Singleton<ScriptMgr>.Instance.SpecificCapabilityScript[scInfo.index];
			// N1 shows one decimal, so 12.345 shows as 12.3.
			valusStr.text = string.Format("{0} {1}{2}", SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(sc.ex), scInfo.value.ToString("N1"), SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(sc.suffix));
		}
	}

	public void Init(ArrowScript _script)
	{
		script = _script;
		
		image.sprite = Singleton<ScriptMgr>.Instance.GetSprite(script.image, SpritesType.ARROW);
		nameStr.text = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguageArrow(script.name);

		SpecificCapabilityInfo scInfo = Singleton<InvenMgr>.Instance.specificCapabilityInfoList[script.index];
		if(scInfo.index == Define.INVALIID_INDEX)
		{
			valusStr.text = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("특수 능력 없음");
		}
		else
		{
			SpecificCapabilityScript sc = Singleton<ScriptMgr>.Instance.SpecificCapabilityScript[scInfo.index];
			valusStr.text = string.Format("{0} {1}{2}", SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(sc.ex), scInfo.value.ToString("N1"), SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(sc.suffix));
		}
	}
	
	void OnClicked()
	{
		// dia is the gem balance. With too few gems the ability stays unchanged.
		if(SingletonMonoBehaviour<GameOption>.Instance.dia < diaPrice)
		{
			return;
		}

		// The gems are taken before the roll by passing a negative amount.
		SingletonMonoBehaviour<GameOption>.Instance.AddDia(-diaPrice);

		SingletonMonoBehaviour<AudioMgr>.Instance.EffectPlay("itemGet");
		SingletonMonoBehaviour<EffectMgr>.Instance.Launch(EffDefine.CONFETTI_BLAST, Vector3.zero);

		// AddSC returns nothing, so the new ability is read back from the list below.
		Singleton<InvenMgr>.Instance.AddSC(script.index);

		// AddSC always stores a valid index, so no -1 check is needed here.
		SpecificCapabilityInfo scInfo = Singleton<InvenMgr>.Instance.specificCapabilityInfoList[script.index];
		SpecificCapabilityScript sc = Singleton<ScriptMgr>.Instance.SpecificCapabilityScript[scInfo.index];
		valusStr.text = string.Format("{0} {1}{2}", SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(sc.ex), scInfo.value.ToString("N1"), SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage(sc.suffix));
	}
}
