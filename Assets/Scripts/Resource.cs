/*
 * Loads a prefab from a Resources path and returns a new instance of it.
 */
using UnityEngine;

public class Resource : SingletonMonoBehaviour<Resource>
{
    public GameObject Instantiate(string path)
    {
        var obj = Resources.Load<GameObject>(path);
        return Instantiate(obj);
    }
}
