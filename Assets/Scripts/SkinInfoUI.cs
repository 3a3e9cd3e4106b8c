/*
 * Detail panel for one character skin. Set loads the character and skin scripts for an index,
 * reads the purchase flag and level from PlayerPrefs, and wires two UseGoldUI buttons: goldUI to
 * buy and upUI to upgrade, both using the skin's reward type and price. Buy and OnUpgrade act only
 * when the button reports the payment succeeded. Buying saves the flag, and upgrading raises the
 * level up to Define.MAX_SKIN_LV and rebuilds the ability text. Clicking the panel switches the
 * active character, but only for a bought skin in normal mode.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class SkinInfoUI : MonoBehaviour
{
	public Image image;

	private CharScript script;

	public Button btn;

	public Text valueStr;

	public Text lvStr;

	public UseGoldUI goldUI;

	public UseGoldUI upUI;

	private bool isBuyed;

	private StringBuilder sbValue = new StringBuilder();

	private int lv;

	private void Awake()
	{
		btn.onClick.AddListener(() =>
		{
			OnClicked();
		});

		// Added here and removed in OnDestroy so that ability names follow language changes.
		LanguageMgr.OnChangeLanguage += ChangeLanguage;

		// The panel first shows the character currently in use.
		Set(GameOption.Instance.charIndex);
	}

	private void OnDestroy()
	{
		LanguageMgr.OnChangeLanguage -= ChangeLanguage;
	}

	private void OnUpgrade(bool b)
	{
		if (!b)
		{
			return;
		}
		// Checked before the increment so the level stops at the cap, then checked again after it
		// to hide the upgrade button once the cap is reached.
		bool isMax = lv >= Define.MAX_SKIN_LV;
		if (isMax)
		{
			return;
		}
		lv++;

		this.lvStr.text = string.Format("LV.{0}", lv);

		// The key is "SKIN_LV" plus the character index, the same key Set reads.
		PlayerPrefs.SetInt("SKIN_LV" + script.index, lv);
		PlayerPrefs.Save();

		SetValue();

		isMax = lv >= Define.MAX_SKIN_LV;

		this.upUI.gameObject.SetActive(!isMax);

		AudioMgr.Instance.EffectPlay("itemGet");
		SingletonMonoBehaviour<EffectMgr>.Instance.Launch(EffDefine.BTN_CLICKED, this.upUI.transform);
	}

	private void ChangeLanguage()
	{
		SetValue();
	}

	private void Buy(bool _isBuyed)
	{
		if (!_isBuyed)
		{
			return;
		}

		Buyed();
	}

	private void OnClicked()
	{
		// Picking the character already in use, or one not bought yet, does nothing.
		if (script.index == GameOption.Instance.charIndex || !isBuyed)
		{
			return;
		}

		AudioMgr.Instance.OnButtonClicked();

		if (GameOption.Instance.mode == GameModeType.NORMAL)
		{
			// Order matters: store the new index, clear in-game info and re-set the current stage;
			// then, once the fade-in finishes, release pooled objects, restart and fade out.
			GameOption.Instance.SetCharIndex(script.index);

			GameMgr.Instance.IngameInfoClear();

			GameOption.Instance.SetStage(GameOption.Instance.stage);

			UImgr.Instance.FadeIn(() => {
				SingletonMonoBehaviour<ObjectPoolMgr>.Instance.ReleaseAll();
				GameMgr.Instance.Restart();
				UImgr.Instance.FadeOut(null, 0f);
			}, 1f);
		}
		else
		{
			UImgr.Instance.ShowEx(LanguageMgr.Instance.GetLanguage("필드에서만 변경이 가능합니다"));
		}	
	}

	private void Buyed()
	{
		AudioMgr.Instance.OnButtonClicked();
		AudioMgr.Instance.EffectPlay("itemGet");
		SingletonMonoBehaviour<EffectMgr>.Instance.Launch(EffDefine.CONFETTI_BLAST, Vector3.zero);

		// Set treats any non-empty value under this key as bought.
		PlayerPrefs.SetString("SKIN_BUYED" + this.script.index, "buyed");
		PlayerPrefs.Save();

		isBuyed = true;
		// Hides the buy button and reveals the upgrade button immediately, without calling Set
		// again.
		this.goldUI.gameObject.SetActive(!isBuyed);

		this.upUI.gameObject.SetActive(true);
	}

	private void SetValue()
	{
		this.sbValue.Length = 0;

		for (int i = 0; i < script.abilityList.Count; i++)
		{
			var item = script.abilityList[i];
			string nameKey = Util.GetAbilityName(item.type);
			string abilityName = LanguageMgr.Instance.GetLanguage(nameKey);
			// Each value grows linearly with level: a value of 10 with add 2 at level 3 gives 16.
			float f = item.value + lv * item.add;
			string prefix = Util.GetAbilityPrefix(item.type);
			string suffix = Util.GetAbilitySuffix(item.type);
			sbValue.AppendLine(string.Format("{0} : {1}{2}{3}", abilityName, prefix, f, LanguageMgr.Instance.GetLanguage(suffix)));
		}

		valueStr.text = sbValue.ToString();
	}

	public void Set(int index)
	{
		this.script = ScriptMgr.Instance.charScript[index];
		this.image.sprite = ScriptMgr.Instance.GetSprite(this.script.name, SpritesType.NPC);

		var skinScript = ScriptMgr.Instance.SkinScript[index];
		this.goldUI.Set(skinScript.reward, skinScript.gold, Buy);

		string bought = PlayerPrefs.GetString("SKIN_BUYED" + index);
		// A missing or empty key means not bought.
		isBuyed = !string.IsNullOrEmpty(bought);
		this.goldUI.gameObject.SetActive(!isBuyed);

		lv = PlayerPrefs.GetInt("SKIN_LV" + this.script.index);
		this.lvStr.text = string.Format("LV.{0}", lv);

		bool isMax = lv >= Define.MAX_SKIN_LV;
		// The upgrade button appears only for a bought skin that is below the cap.
		this.upUI.gameObject.SetActive(isBuyed && !isMax);
		// Upgrading uses the same reward type and price as buying.
		this.upUI.Set(skinScript.reward, skinScript.gold, OnUpgrade);

		SetValue();
	}
}
