/*
 * While active, a coroutine pulses the Image back and forth between red and white; Stop ends the
 * pulse and resets the color to white.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class NotifyColorChange : MonoBehaviour
{
	private Image sp;

	private bool isActive;

	private float speed = 0.1f;

	private int multi = 1;

	private Color dest = Color.red;

	public void Awake()
	{
		sp = GetComponent<Image>();
	}

	public void Active()
	{
		if (isActive)
		{
			return;
		}

		isActive = true;
		StartCoroutine("Fade");
	}

	public void Stop()
	{
		isActive = false;

		StopCoroutine("Fade");
		sp.color = Color.white;
	}

	private IEnumerator Fade()
	{
		while (true)
		{
			sp.color = Color.Lerp(sp.color, dest, speed);
			if (sp.color == dest)
			{
				// dest and multi are not reset by Stop, so a restarted pulse continues toward
				// whichever color came next.
				dest = (multi == 1) ? Color.white : Color.red;
				multi *= -1;
			}
			yield return null;
		}
	}
}
