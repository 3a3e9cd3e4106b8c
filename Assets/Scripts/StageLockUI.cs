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

		// The stage stays locked while its number exceeds the cleared count. This is checked only
		// once, at Awake.
		bool b = GameOption.Instance.clear < stage;
		btn.enabled = !b;
		image.color = (b) ? Color.gray : Color.white;
	}
}
