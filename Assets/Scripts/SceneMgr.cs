using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Tracks which scene the game is in; Main creates it in LoadMain and ticks it every frame.
/// </summary>
public class SceneMgr
{
    SceneType current;

    public void Initialize()
    {
        current = SceneType.MAIN;
    }

    public void Update()
    {
        // Follows scene loads made straight through SceneManager, such as LoadingScene.
        string name = SceneManager.GetActiveScene().name;
        if (name != current.ToString().ToLower())
            System.Enum.TryParse(name, true, out current);
    }

    public void ChangeScene(SceneType type)
    {
        current = type;
        SceneManager.LoadScene(type.ToString().ToLower());
    }
}
