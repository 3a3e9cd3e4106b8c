/*
 * Shows a tutorial screen until the save key is stored. While it is shown, Awake marks the first
 * still-empty sArr key as COMPLETE and activates the arr entry at that position. Depending on
 * type, disabling or quitting stores the save key.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutoArrMgr : MonoBehaviour
{
    public TuToSaveType type;
    public GameObject[] arr;
    public string[] sArr;
    // Use this for initialization
    void Awake()
    {
        string str = PlayerPrefs.GetString(save);
        bool isEmpty = string.IsNullOrEmpty(str);
        gameObject.SetActive(isEmpty);
        if (isEmpty)
        {
            int i = 0;
            for (; i < sArr.Length; ++i)
            {
                string s = PlayerPrefs.GetString(sArr[i]);
                if (string.IsNullOrEmpty(s))
                {
                    PlayerPrefs.SetString(sArr[i], "COMPLETE");
                    PlayerPrefs.Save();
                    break;
                }
            }
            // When every sArr key was already set, i equals sArr.Length, and nothing is activated
            // if that is past the end of arr.
            if (i >= arr.Length)
                return;
            arr[i].SetActive(true);
        }
    }
    public string save;
    private void OnDisable()
    {
        if (type == TuToSaveType.DISABLE)
        {
            PlayerPrefs.SetString(save, "COMPLETE");
            PlayerPrefs.Save();
        }
    }
    private void OnApplicationQuit()
    {
        if (type == TuToSaveType.DISABLE || type == TuToSaveType.QUIT)
        {
            PlayerPrefs.SetString(save, "COMPLETE");
            PlayerPrefs.Save();
        }
    }

}
