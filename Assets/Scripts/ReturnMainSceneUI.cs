using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ReturnMainSceneUI : MonoBehaviour
{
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
		AudioMgr.Instance.OnButtonClicked();

		// Pooled objects are released, normal play is set as in GameMgr.ReturnMain, and "main" is
		// recorded before going through the loading scene.
		ObjectPoolMgr.Instance.ReleaseAll();
		GameOption.Instance.mode = GameModeType.NORMAL;
		GameOption.Instance.SetLoad("main");
		SceneManager.LoadScene("loading");
	}
}
