/*
 * Sends a GET request to the rank-reward endpoint and logs either the request error or a fixed
 * success message; the response body is never read.
 */
using UnityEngine;
using System.Collections;

public class CheckRankRewardDB : SingletonMonoBehaviour<CheckRankRewardDB>
{
    string url = "http://game-server.example/arrow2/checkRankReward.php";
    void Awake()
    {
        // The object survives scene loads, so a request in flight keeps running after a scene
        // change.
        DontDestroyOnLoad(this);
    }
    public void Check()
    {
        StartCoroutine("StartCheckRankReward");
    }
    IEnumerator StartCheckRankReward()
    {
        WWW sendData = new WWW(url);
        yield return sendData;
        if(sendData.error != null)
        {
            Debug.Log(sendData.error);
        }
        else
        {
            Debug.Log("StartCheckRankReward");
        }
    }
}
