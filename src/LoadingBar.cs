using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LoadingBar : MonoBehaviour
{
	public Image loadBar;

	public float timeToDie;

	public bool working;

	public float timeDelta;

	public EnvironmentAudioManager envSound;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (working)
		{
			if (Time.time < timeToDie)
			{
				// Progress scaled to a 155-pixel range; the time left divided by timeDelta gives the
				// fraction still to go.
				float pct = (1 - ((timeToDie - Time.time) / timeDelta)) * 155;
				// Rounded down to 15-pixel steps plus 5: at 40 percent, 62 becomes 4 steps, which
				// is 65 pixels wide.
				int qPct = (int)(pct / 15);
				float actualPct = (qPct * 15) + 5;
				loadBar.rectTransform.sizeDelta = new Vector2(actualPct, 11);
			}
			else
			{
				working = false;
			}
		}
	}

	public virtual void StartBar(float deltaT)
	{
		timeDelta = deltaT;
		timeToDie = Time.time + deltaT;
		working = true;
		envSound.DriveGurgle();
	}
}
