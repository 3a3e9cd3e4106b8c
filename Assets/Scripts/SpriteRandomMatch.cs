/*
 * Shows a random sprite from arr on this object's SpriteRenderer each time OnClicked runs.
 */
using UnityEngine;

public class SpriteRandomMatch : SingletonMonoBehaviour<SpriteRandomMatch> 
{
    public Sprite[] arr;
    private SpriteRenderer sr;

    private void Awake()
    {
        sr = GetComponent<SpriteRenderer>();
    }

    public void OnClicked()
    {
        // Integer Random.Range excludes its upper bound, so every index is valid; an empty arr
        // throws.
        sr.sprite = arr[Random.Range(0, arr.Length)];
    }
    
}
