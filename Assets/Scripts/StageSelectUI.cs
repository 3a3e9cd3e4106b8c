/*
 * Stage picker that moves curr in blocks of Define.STAGE_SELECT_TERM, one block or twenty blocks
 * at a time, and shows curr+1. OnEnable starts at the block holding the next uncleared stage, and
 * every move re-checks which arrow buttons may show against that limit. The play button stores
 * curr as the stage and hands control to GameMgr.StageSelect.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageSelectUI : MonoBehaviour
{	
	public Button left;

	public Button right;

	public Button left100;

	public Button right100;

	public Button ingame;

	public Text stageStr;

	private int curr;

	private int clear;

	private void Awake()
	{
		left.onClick.AddListener(() =>
		{
			OnLeft(1);
		});
		right.onClick.AddListener(() =>
		{
			OnRight(1);
		});

		left100.onClick.AddListener(() =>
		{
			OnLeft(20);
		});

		right100.onClick.AddListener(() =>
		{
			OnRight(20);
		});
		ingame.onClick.AddListener(() =>
		{
			OnIngame();
		});
	}

	private void OnEnable()
	{
		// clear is the stage after the highest one cleared and stays fixed while the panel is
		// enabled.
		clear = GameOption.Instance.clear + 1;

		// Integer division rounds down to a block start: with a term of 10 and clear 27, curr
		// becomes 20 and the label shows 21.
		curr = clear / Define.STAGE_SELECT_TERM;
		curr *= Define.STAGE_SELECT_TERM;
		stageStr.text = (curr+1).ToString();

		left.gameObject.SetActive(curr > 1);
		// Right is shown only while another full block fits within clear: 20 + 10 <= 27 fails, so
		// it is hidden.
		right.gameObject.SetActive(curr+Define.STAGE_SELECT_TERM <= clear);

		left100.gameObject.SetActive(curr >= 100);
		// For example, curr 20 with clear 127 shows it, while clear 119 hides it.
		right100.gameObject.SetActive(curr < clear && !(curr+100 > clear));
	}

	private void DisableBtn(Button btn)
	{
		btn.GetComponent<Image>().color = Color.gray;
		btn.gameObject.SetActive(false);
	}

	private void ActiveBtn(Button btn)
	{
		btn.GetComponent<Image>().color = Color.white;
		btn.gameObject.SetActive(true);
	}

	private void SetStage(int s)
	{
		stageStr.text = (curr+1).ToString();
	}

	private void CheckNextBtn()
	{
		AudioMgr.Instance.OnButtonClicked();

		// Reapplies the OnEnable visibility rules after each step.
		left.gameObject.SetActive(curr > 1);
		right.gameObject.SetActive(curr+Define.STAGE_SELECT_TERM <= clear);

		left100.gameObject.SetActive(curr >= 100);
		right100.gameObject.SetActive(curr < clear && !(curr+100 > clear));
	}

	private void OnIngame()
	{
		AudioMgr.Instance.OnButtonClicked();

		GameOption.Instance.SetStage(curr);
		GameMgr.Instance.StageSelect();
		this.gameObject.SetActive(false);
	}

	private void OnLeft(int unit)
	{
		// Moves back by unit blocks; with a term of 10 and unit 1, curr goes from 30 to 20.
		curr -= Define.STAGE_SELECT_TERM * unit;
		SetStage(curr);
		CheckNextBtn();
	}

	private void OnRight(int unit)
	{
		curr += Define.STAGE_SELECT_TERM * unit;

		// Rounds curr down to a multiple of the term, leaving a result of 0 unchanged.
		int i = curr/Define.STAGE_SELECT_TERM;
		if (i != 0)
		{
			i *= Define.STAGE_SELECT_TERM;
			curr = i;
		}

		SetStage(curr);
		CheckNextBtn();
	}
}
