/*
 * On Awake, disables and greys the button when GameOption's clear count is below this stage; for
 * example, clear 4 locks stage 5, and nothing refreshes it later.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageLockUI : MonoBehaviour
{
	public int stage;

	private Image image;
	private Button btn;

	private void Awake()
	{
		image = GetComponent<Image>();
		btn = GetComponent<Button>();

		bool isLocked = GameOption.Instance.clear < stage;
		btn.enabled = !isLocked;
		image.color = (isLocked) ? Color.gray : Color.white;
	}
}
