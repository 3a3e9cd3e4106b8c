// Starts the game as Unity's player would: the first scene, the player's tap on the intro screen,
// then frames for the given game time (seconds, default 60), printing the log.
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0], System.Globalization.CultureInfo.InvariantCulture) : 60f;
        Scenes.Begin();
        Engine.Step();
        SingletonMonoBehaviour<IntroUI>.Instance.OnStart();
        int frames = (int)(seconds / Time.step);
        for (int i = 1; i <= frames; i++)
        {
            if (!Engine.Step()) return 0;
            if (i % (int)(10f / Time.step) == 0) Debug.Log("-- " + (int)Time.time + " s, stage " + PlayerPrefs.GetInt("CLEAR_STAGE") + ", gold " + PlayerPrefs.GetString("GOLD"));
        }
        Application.Quit();
        return 0;
    }
}
