/*
 * Keeps a running score and sets the ambient AudioSource either to duckVolume (0.2 by default) or
 * back to full volume 1.
 */
using UnityEngine;

[System.Serializable]
public class EmotionManager : MonoBehaviour
{
	public float score;

	public AudioSource ambientAudio;

	public float duckVolume;

	public EmotionManager()
	{
		duckVolume = 0.2f;
	}

	public virtual void AddScore(float points)
	{
		score += points;
	}

	public virtual void DuckAudio()
	{
		ambientAudio.volume = duckVolume;
	}

	public virtual void DuckOut()
	{
		ambientAudio.volume = 1f;
	}
}
