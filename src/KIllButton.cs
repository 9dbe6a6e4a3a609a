/*
 * Disables the button and fades its child Text to transparent over one second, keeping the colour
 * cached in Start.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class KIllButton : MonoBehaviour
{
	public float timeToDie;

	public bool dying;

	public Color myColor;

	public virtual void Start()
	{
		myColor = ((Text)GetComponentInChildren(typeof(Text))).color;
	}

	public virtual void Update()
	{
		if (dying)
		{
			// Alpha runs from 1 down to 0; e.g. half a second after KillMe it is 0.5.
			float alph = timeToDie - Time.time;
			((Text)GetComponentInChildren(typeof(Text))).color = new Color(myColor.r, myColor.g, myColor.b, alph);
			if (Time.time > timeToDie)
			{
				dying = false;
			}
		}
	}

	public virtual void KillMe()
	{
		((Button)GetComponent(typeof(Button))).enabled = false;
		timeToDie = Time.time + 1f;
		dying = true;
	}
}
