/*
 * Arrow-making button with a charge counter. A coroutine started in Awake adds one charge each
 * time maxTime elapses and fills the image to show progress, until the count reaches the
 * MAKE_COUNT cap. Make spends a charge to add one arrow at the tier UpgradeMgr reports, saves the
 * count as CURR_ADD_COUNT, and lets the refill run again. Renew reads cap and interval again after
 * upgrades, and the running timer uses the new values.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class InvenMakeUI : SingletonMonoBehaviour<InvenMakeUI>
{
	public Button btn;
	public Image image;
	public Text countStr;

	int maxAddCount;
	int currAddCount;

	bool isMax;
	float maxTime;

	public GameObject InvenMgrUIPanel;

	void Awake()
	{
		btn.onClick.AddListener(() => {
			OnClicked();
		});

		currAddCount = PlayerPrefs.GetInt("CURR_ADD_COUNT");
		maxAddCount = System.Convert.ToInt32(Singleton<UpgradeMgr>.Instance.GetValue(UpgradeType.MAKE_COUNT));
		countStr.text = string.Format("{0}/{1}", currAddCount, maxAddCount);
		maxTime = Singleton<UpgradeMgr>.Instance.GetValue(UpgradeType.MAKE_TIME);

		// A saved count at or above the cap keeps the timer idle from the start.
		isMax = currAddCount >= maxAddCount;
		image.fillAmount = 1f;

		StartCoroutine(Timer());
	}

	IEnumerator Timer()
	{
		float time = 0f;

		while(true)
		{
			if(!isMax)
			{
				time += Time.deltaTime;
				// For example, maxTime 5 and time 2.5 fill the image halfway.
				image.fillAmount = time / maxTime;
				if(time >= maxTime)
				{
					time = 0f;
					currAddCount++;
					
					countStr.text = string.Format("{0} / {1}", currAddCount, maxAddCount);
					PlayerPrefs.SetInt("CURR_ADD_COUNT", currAddCount);
					PlayerPrefs.Save();

					// When the cap is reached, time has already been reset to 0 and is no longer
					// advanced, so the image keeps its last, full fill.
					isMax = currAddCount >= maxAddCount;

					// The interval is read again for each charge, so an upgrade takes effect on
					// the next cycle even without Renew.
					maxTime = Singleton<UpgradeMgr>.Instance.GetValue(UpgradeType.MAKE_TIME);
				}
			}
			yield return null;
		}
	}

	public bool Make()
	{
		// Both checks run before anything changes, so a failed Make spends no charge.
		if(!Singleton<InvenMgr>.Instance.IsVliadAddArrow())
		{
			return false;
		}

		if (currAddCount <= 0)
		{
			return false;
		}

		currAddCount--;
		countStr.text = string.Format("{0} / {1}", currAddCount, maxAddCount);
		PlayerPrefs.SetInt("CURR_ADD_COUNT", currAddCount);
		PlayerPrefs.Save();

		int makeLv = Singleton<UpgradeMgr>.Instance.GetMakeArrowLv();
		ArrowScript script = Singleton<ScriptMgr>.Instance.ArrowScript[makeLv];
		Singleton<InvenMgr>.Instance.MakingArrow(makeLv);

		// A charge was just spent, so the count is below the cap and the refill resumes.
		isMax = false;

		SingletonMonoBehaviour<ArrowMgrUI>.Instance.Renew();

		if (InvenMgrUIPanel.activeSelf)
		{
			string message = string.Empty;
			// For makeLv 2 the message begins with 3, the one-based tier; the first tier shows
			// only the arrow name.
			if (makeLv > 0)
			{
				message = string.Format("{0}{1}!\n+{2}", makeLv + 1, SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("단계 성공"), SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguageArrow(script.name));
			}
			else
			{
				message = string.Format("+{0}", SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguageArrow(script.name));
			}
			
			SingletonMonoBehaviour<UImgr>.Instance.ShowEx(message);
			
			SingletonMonoBehaviour<AudioMgr>.Instance.EffectPlay("itemGet");
			SingletonMonoBehaviour<EffectMgr>.Instance.Launch(EffDefine.CONFETTI_BLAST, Vector3.zero);			
		}

		// 새로운 화살을 줍을 경우 -> 튜토리얼
		SingletonMonoBehaviour<TutoMgr>.Instance.Next();
		return true;
	}
	
	public void OnClicked()
	{
		// The checks are repeated here so a full inventory can show a hint; with no charges the
		// click returns silently.
		if (currAddCount <= 0)
		{
			return;
		}
		
		if(!Singleton<InvenMgr>.Instance.IsVliadAddArrow())
		{
			SingletonMonoBehaviour<UImgr>.Instance.ShowEx(SingletonMonoBehaviour<LanguageMgr>.Instance.GetLanguage("보유 갯수를 늘려보세요"));
			return;
		}

		Make();
	}

	public void Renew()
	{
		maxAddCount = System.Convert.ToInt32(Singleton<UpgradeMgr>.Instance.GetValue(UpgradeType.MAKE_COUNT));

		isMax = currAddCount >= maxAddCount;
		countStr.text = string.Format("{0} / {1}", currAddCount, maxAddCount);
		maxTime = Singleton<UpgradeMgr>.Instance.GetValue(UpgradeType.MAKE_TIME);
	}
}
