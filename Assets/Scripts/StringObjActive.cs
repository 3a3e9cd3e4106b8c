/*
 * On enable, the object stays active only if the key's empty state equals isNull; with isSave, the
 * key is then marked COMPLETE.
 */
using UnityEngine;

public class StringObjActive : MonoBehaviour
{
    public string str;
    public bool isNull;
    public bool isSave;
    private void OnEnable()
    {
        string v = PlayerPrefs.GetString(str);
        gameObject.SetActive(string.IsNullOrEmpty(v) == isNull);
        if(isSave)
        {
            PlayerPrefs.SetString(str, "COMPLETE");
            PlayerPrefs.Save();
        }
    }
}
