/*
 * Switches the background by deactivating every object in array, then activating the one whose
 * index equals the game mode's integer value.
 */
using UnityEngine;

public class BackGroundScrollMgr : SingletonMonoBehaviour<BackGroundScrollMgr>
{
    ScrollUI[] list;
    public GameObject[] array;

    public void Active(GameModeType type)
    {
        System.Array.ForEach(array, l =>
        {
            l.SetActive(false);
        });

        array[(int)type].SetActive(true);
    }
}
