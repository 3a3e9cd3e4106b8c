/*
 * One arrow-tier card shows its sprite, name, tier number and owned count. On click it merges two
 * arrows of its tier into one of the next tier. It also has a per-tier lock, saved under
 * ARROW_LOCKED, that disables the merge button. Init must run before ChangeLanguage, Check or a
 * click, since all of them read script.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrowUI : MonoBehaviour
{
	public Image image;
	public Text nameStr;
	public Text countStr;
	public Text lvStr;

	ArrowScript script;
	
	public Button btn;
	
	int max;

	public SwapSprite switchOffimage;
	public Button switchBtn;
	bool isLock;

	void Awake()
	{
		btn.onClick.AddListener(() => {
			OnClicked();
		});

		// Tier count, used to stop a merge from the last tier, which has no next tier.
		max = Singleton<ScriptMgr>.Instance.ArrowScript.Count;

		switchBtn.onClick.AddListener(() => {
			OnSwitch();
		});

		// Static event; OnDestroy removes the handler so a destroyed card is not called back.
		LanguageMgr.OnChangeLanguage += ChangeLanguage;
	}

	void OnDestroy()
	{
		LanguageMgr.OnChangeLanguage -= ChangeLanguage;
	}

	void ChangeLanguage()
	{
		nameStr.text = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguageArrow(script.name);

		int arrowCount = Singleton<InvenMgr>.Instance.arrowList[script.index];
		countStr.text = string.Format("{0} x{1}", SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("보유 갯수"), arrowCount);
	}

	void OnSwitch()
	{
		SingletonMonoBehaviour<AudioMgr>.Instance.OnButtonClicked();

		// Locked selects sprite slot 0 and unlocked slot 1. The value is saved as bool.ToString(),
		// "True" or "False", which Convert.ToBoolean reads back regardless of case.
		isLock = !isLock;
		switchOffimage.Set(isLock ? 0 : 1);
		btn.enabled = !isLock;

		PlayerPrefs.SetString("ARROW_LOCKED" + script.index, isLock.ToString());
		PlayerPrefs.Save();
	}

	public void OnActiveBtn()
	{
		btn.enabled = true;
	}

	void OnClicked()
	{
		// With 5 tiers (max 5), index 4 has no tier 5 to merge into, so the click returns here.
		if(script.index + 1 >= max)
		{
			return;
		}
		
		int arrowCount = Singleton<InvenMgr>.Instance.arrowList[script.index];
		
		// A merge costs two arrows of this tier.
		if (arrowCount < 2)
		{
			return;
		}
		
		Singleton<InvenMgr>.Instance.MergeArrow(script.index);
		
		SingletonMonoBehaviour<ArrowMgrUI>.Instance.Renew();
		
		ArrowScript arrowScript = Singleton<ScriptMgr>.Instance.ArrowScript[script.index + 1];
		string message = string.Format("+{0}", SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguageArrow(arrowScript.name));
		SingletonMonoBehaviour<UImgr>.Instance.ShowEx(message);
		
		SingletonMonoBehaviour<AudioMgr>.Instance.EffectPlay("itemGet");
		SingletonMonoBehaviour<EffectMgr>.Instance.Launch(EffDefine.CONFETTI_BLAST, Vector3.zero);
	}
	
	public void Init(ArrowScript _script)
	{
		script = _script;
		
		image.sprite = Singleton<ScriptMgr>.Instance.GetSprite(script.image, SpritesType.ARROW);
		nameStr.text = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguageArrow(script.name);
		lvStr.text = string.Format("No.{0}", script.index);

		string key = "ARROW_LOCKED" + script.index;
		// A missing key defaults to "FALSE", so cards start unlocked.
		string value = PlayerPrefs.GetString(key, "FALSE");
		isLock = System.Convert.ToBoolean(value);
		switchOffimage.Set(isLock ? 0 : 1);
		btn.enabled = !isLock;
	}
	
	public void Check()
	{
		// Count and lock state are read again on each call, so changes saved elsewhere show up.
		int arrowCount = Singleton<InvenMgr>.Instance.arrowList[script.index];
		countStr.text = string.Format("{0} x{1}", SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("보유 갯수"), arrowCount);

		string key = "ARROW_LOCKED" + script.index;
		string value = PlayerPrefs.GetString(key, "FALSE");
		isLock = System.Convert.ToBoolean(value);
		switchOffimage.Set(isLock ? 0 : 1);
		btn.enabled = !isLock;
	}
}
