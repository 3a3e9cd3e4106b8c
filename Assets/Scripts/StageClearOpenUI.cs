/*
 * Keeps this object shown only while its stage is at least the saved clear value.
 */
using UnityEngine;

public class StageClearOpenUI : MonoBehaviour
{
    public int stage;

    private void OnEnable()
    {
        var clearStage = GameOption.Instance.clear;
        gameObject.SetActive(stage >= clearStage);
    }
}
