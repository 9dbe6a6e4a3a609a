/*
 * Starts the gurgle AudioSource playing when DriveGurgle is called.
 */
using UnityEngine;

[System.Serializable]
public class EnvironmentAudioManager : MonoBehaviour
{
	public AudioSource gurgle;

	public virtual void DriveGurgle()
	{
		gurgle.Play();
	}
}
