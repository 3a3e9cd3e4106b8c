using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The loading scene: fills the pools that the ingame scene reads by key, then opens the scene
/// GameOption.loadName names.
/// </summary>
public class LoadingMgr : MonoBehaviour
{
    IEnumerator Start()
    {
        ObjectPoolMgr pool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance;
        pool.PreloadIngame();
        pool.PreloadEffAll();
        // PreloadWindowBuff adds its pool once; the pools outlive the scene.
        if (pool.windowBuffList.Count == 0)
            pool.PreloadWindowBuff();
        yield return null;
        SceneManager.LoadScene(SingletonMonoBehaviour<GameOption>.Instance.loadName);
    }
}
