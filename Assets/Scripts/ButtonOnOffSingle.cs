/*
 * Toggles the target object on each click of the Button on this GameObject, playing the click
 * sound first.
 */
using UnityEngine;
using UnityEngine.UI;
public class ButtonOnOffSingle : MonoBehaviour
{
	public GameObject target;

	Button btn;
	private void Awake()
	{
		btn = this.GetComponent<Button>();
		btn.onClick.AddListener(delegate()
		                        {
			ActiveTarget();
		});
	}
	public void ActiveTarget()
	{
		SingletonMonoBehaviour<AudioMgr>.Instance.OnButtonClicked();
		target.SetActive(!target.activeSelf);
	}
}
