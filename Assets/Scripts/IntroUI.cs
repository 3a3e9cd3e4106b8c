/*
 * Start-button handler that runs IdAccountUI initialization once and ignores repeat clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntroUI : SingletonMonoBehaviour<IntroUI>
{
    public SceneFadeInOut fade;
    bool isClicked;

   

    public void OnStart()
    {
        if (isClicked) return;
        isClicked = true;

        IdAccountUI.Instance.Init();
    }
}
