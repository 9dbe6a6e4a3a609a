/*
 * Flickers a light on about half of all frames. It either alternates red and blue, or eases the
 * intensity toward a random target.
 */
using UnityEngine;

[System.Serializable]
public class LightFlicker : MonoBehaviour
{
	public Light myLight;

	public float baseLight;

	public float delta;

	public bool changeColor;

	public float changeColorTime;

	public LightFlicker()
	{
		baseLight = 4.5f;
		delta = 0.5f;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Random.value > 0.5f)
		{
			if (changeColor)
			{
				if (Time.time > changeColorTime)
				{
					// Any colour other than red becomes red, so a blue start also alternates.
					if (myLight.color == Color.red)
					{
						myLight.color = Color.blue;
					}
					else
					{
						myLight.color = Color.red;
					}
					// The next swap comes half a second later.
					changeColorTime = Time.time + 0.5f;
				}
			}
			else
			{
				// The target lies between baseLight and baseLight + delta. Intensity moves a
				// quarter of the way toward it, e.g. 4 toward 5 becomes 4.25.
				float target = (Random.value * delta) + baseLight;
				myLight.intensity = ((myLight.intensity * 3) + target) / 4;
			}
		}
	}
}
