/*
 * KillMe arms a fade one second ahead. While the fade is armed, Update sets the Image on its own
 * GameObject to black with rising alpha, and it disarms once the deadline passes.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CreditsFade : MonoBehaviour
{
	public float timeToBlack;

	public bool fading;

	public virtual void Update()
	{
		if (fading)
		{
			// Alpha rises from 0 to 1 over the second after KillMe.
			float alph = System.Math.Min(1f, 1f - (timeToBlack - Time.time));
			((Image)GetComponent(typeof(Image))).color = new Color(0, 0, 0, alph);
			if (Time.time > timeToBlack)
			{
				fading = false;
			}
		}
	}

	public virtual void KillMe()
	{
		timeToBlack = Time.time + 1f;
		fading = true;
	}
}
