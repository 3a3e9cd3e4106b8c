using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GrowthTests
{
    static void Play(params object[] keys)
    {
        World.Reset();
        for (int i = 0; i < keys.Length; i += 2)
            if (keys[i + 1] is int n) PlayerPrefs.SetInt((string)keys[i], n);
            else PlayerPrefs.SetString((string)keys[i], (string)keys[i + 1]);
        World.Start();
        if (SceneManager.GetActiveScene().name != "ingame") { SceneManager.LoadScene("ingame"); World.Run(0.1f); }
        AudioMgr.Instance.ActiveAudio(false);
        GameOption.Instance.ActiveEff(false);
    }

    [Fact]
    public void CraftSpendsChargesThatRefillOverTime()
    {
        Play("TUTO", "COMPLETE");
        var make = InvenMakeUI.Instance;
        Assert.Equal((int)CommonValues.STONE_ADD_COUNT_RESET, PlayerPrefs.GetInt("CURR_ADD_COUNT"));
        make.btn.onClick.Invoke();
        Assert.Equal(9, PlayerPrefs.GetInt("CURR_ADD_COUNT"));
        Assert.Equal(3, PlayerPrefs.GetInt("ARROW_COUNT0"));
        World.Run(5.1f);
        Assert.Equal(10, PlayerPrefs.GetInt("CURR_ADD_COUNT"));
    }
}
