/*
 * Upgrade row for one arrow tier. It shows the tier's attack at its saved level and the gold price
 * of the next level. On click it spends that gold, raises the level stored under ARROW_LV, and
 * recomputes both values. At Define.MAX_ARROW_LV the button is hidden and maxObj is shown instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrowUpgradeUI : MonoBehaviour
{
	public Image image;
	public Text nameStr;
	public Text valusStr;
	public Text lvStr;
	
	public Button btn;
	
	ArrowScript script;
	int lv;

	public GameObject maxObj;
	public Text goldStr;
	int gold;

	void Awake()
	{
		btn.onClick.AddListener(() => {
			OnClicked();
		});
		LanguageMgr.OnChangeLanguage += ChangeLanguage;
	}

	void OnDestroy()
	{
		LanguageMgr.OnChangeLanguage -= ChangeLanguage;
	}

	void ChangeLanguage()
	{
		nameStr.text = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguageArrow(script.name);
		// Attack grows linearly: att 10, add 2 and level 3 give 10 + 3 * 2 = 16.
		valusStr.text = string.Format("{0} : {1}", SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("공격력"), (script.att + (lv * script.add)).ToString());
	}

	public void Init(ArrowScript _script)
	{
		script = _script;
		
		image.sprite = Singleton<ScriptMgr>.Instance.GetSprite(script.image, SpritesType.ARROW);
		nameStr.text = SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguageArrow(script.name);

		// A missing key yields level 0, so the base attack is shown.
		lv = PlayerPrefs.GetInt("ARROW_LV" + script.index);
		lvStr.text = string.Format("LV.{0}", lv);
		valusStr.text = string.Format("{0} : {1}", SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("공격력"), (script.att + (lv * script.add)).ToString());

		CheckMax();

		// Price grows with level: gold 100, multi 0.5 and lv 2 give 100 + 100 = 200.
		// Convert.ToInt32 rounds a fractional product rather than truncating it.
		gold = script.gold + System.Convert.ToInt32(script.gold * lv * script.multi);
		goldStr.text = gold.ToCalcValue();
	}
	
	void OnClicked()
	{
		// Not enough gold leaves level, price and display unchanged.
		if(SingletonMonoBehaviour<GameOption>.Instance.gold < gold)
		{
			return;
		}

		SingletonMonoBehaviour<GameOption>.Instance.AddGold(-gold);

		SingletonMonoBehaviour<AudioMgr>.Instance.EffectPlay("itemGet");
		SingletonMonoBehaviour<EffectMgr>.Instance.Launch(EffDefine.BTN_CLICKED, btn.transform);

		lv++;
		lvStr.text = string.Format("LV.{0}", lv);
		PlayerPrefs.SetInt("ARROW_LV" + script.index, lv);
		PlayerPrefs.Save();

		valusStr.text = string.Format("{0} : {1}", SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("공격력"), (script.att + (lv * script.add)).ToString());

		CheckMax();

		gold = script.gold + System.Convert.ToInt32(script.gold * lv * script.multi);
		goldStr.text = gold.ToCalcValue();
	}

	void CheckMax()
	{
		// Reads the saved level. OnClicked stores it before calling here, so it matches the lv
		// field.
		int lv = PlayerPrefs.GetInt("ARROW_LV" + script.index);
		bool b = lv >= Define.MAX_ARROW_LV;
		maxObj.SetActive(b);
		btn.gameObject.SetActive(!b);
	}
}
