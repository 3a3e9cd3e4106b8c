/*
 * Asks the server whether the signed-in player has a ranking reward and shows it if there is one.
 * CheckReward starts a coroutine that posts the id from GPGSLoginMgr, parses the JSON reply and
 * calls UImgr.ShowGetRankReward with the amount and rank.
 */
using UnityEngine;
using System.Collections;
using Boomlagoon.JSON;
using System.Text;

public class GetRankReward : SingletonMonoBehaviour<GetRankReward>
{
    string url = "http://game-server.example/arrow2/getReward.php";
    void Awake()
    {
        DontDestroyOnLoad(this);
    }
    public void CheckReward()
    {
        StartCoroutine("StartGetReward");
    }

    IEnumerator StartGetReward()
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
                // The reward and ranking fields arrive as strings and go through int.Parse. A
                // reply with error 0, reward "500" and ranking "3" leads to ShowGetRankReward(500,
                // 3), while reward "0" shows nothing.
                int reward = int.Parse(json.GetString("reward"));
                Debug.Log("reward : " + reward);
                if(reward > 0)
                {
                    int rank = int.Parse(json.GetString("ranking"));
                    SingletonMonoBehaviour<UImgr>.Instance.ShowGetRankReward(reward, rank);
                }
            }
            else
            {
                Debug.Log(sendData.error);
            }
        }
    }
}
