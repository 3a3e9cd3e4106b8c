/*
 * Gives a component type one shared instance. The first access finds an existing T in the scene
 * or, failing that, creates a GameObject named after the type and adds T to it.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                // Unity's == reports a destroyed object as null, so after the instance is
                // destroyed the next access searches or creates again.
                instance = FindObjectOfType(typeof(T)) as T;
                if (instance == null)
                {
                    GameObject go = new GameObject();
                    go.name = typeof(T).ToString();
                    instance = go.AddComponent<T>();
                }

                return instance;
            }

            return instance;
        }
    }

    private static T instance;
}
