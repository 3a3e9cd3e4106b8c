/*
 * One skin button: Init stores the character script and its sprite, and a click passes the
 * script's index to SkinMgrUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinUI : MonoBehaviour
{
	public Image image;

	private CharScript script;

	private Button btn;

	private void Awake()
	{
		btn = GetComponent<Button>();

		btn.onClick.AddListener(() =>
		{
			OnClicked();
		});
	}

	private void OnClicked()
	{
		// Depends on Init having set script before the first click.
		SkinMgrUI.Instance.OnClicked(script.index);
	}

	public void Init(CharScript _script)
	{
		this.script = _script;
		this.image.sprite = ScriptMgr.Instance.GetSprite(this.script.name, SpritesType.NPC);
	}
}
