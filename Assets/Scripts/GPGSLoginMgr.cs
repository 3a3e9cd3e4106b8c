using UnityEngine;

/// <summary>
/// Google Play sign-in. The player signs in when the intro scene starts; a failed sign-in quits.
/// </summary>
public class GPGSLoginMgr : SingletonMonoBehaviour<GPGSLoginMgr>
{
    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    void Start()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
                Debug.Log("Login " + Social.localUser.userName);
            else
                SingletonMonoBehaviour<IdAccountUI>.Instance.LoginFailed();
        });
    }

    public string GetNameGPGS()
    {
        return Social.localUser.userName;
    }
}
