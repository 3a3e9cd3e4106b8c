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

		// Pooled objects are released and "main" is recorded before going through the loading
		// scene.
		ObjectPoolMgr.Instance.ReleaseAll();
		GameOption.Instance.SetLoad("main");
		SceneManager.LoadScene("loading");
	}
}
