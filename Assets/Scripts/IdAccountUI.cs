/*
 * Registers or looks up the player's account on the server, then continues to the main screen.
 * Init posts the id from GPGSLoginMgr. A reply with error 0 logs whether the account already
 * existed and calls Main.LoadMain either way, while a failed parse only logs.
 */
using UnityEngine;
using System.Collections;
using Boomlagoon.JSON;
public class IdAccountUI : SingletonMonoBehaviour<IdAccountUI>
{
    string url = "http://game-server.example/arrow2/account.php";
    public void Init()
    {
        StartCoroutine("StartAccountDB");
    }
    IEnumerator StartAccountDB()
    {
        WWWForm form = new WWWForm();
        string id = SingletonMonoBehaviour<GPGSLoginMgr>.Instance.GetNameGPGS();
        form.AddField("id", id);
        WWW sendData = new WWW(url, form);
        yield return sendData;
        JSONObject json = JSONObject.Parse(sendData.text);
        if (json != null)
        {
            double error = json.GetNumber("error");
            if (error == 0)
            {
                double answer = json.GetNumber("isalready");
                // An isalready value of 1 means an existing account; any other value is treated as
                // new.
                if(answer == 1)
                {
                    Debug.Log("isalready");
                }
                else
                {
                    Debug.Log("new account");
                }
                SingletonMonoBehaviour<Main>.Instance.LoadMain();
            }
            else
            {
                Debug.Log(sendData.error);
            }
        }
        else
        {
            Debug.Log("DB 등록에 실패하였습니다");
        }
    }
    /// <summary>
    /// Quits the application; Application.Quit has no effect in the editor.
    /// </summary>
    public void LoginFailed()
    {
        Application.Quit();
    }
}
