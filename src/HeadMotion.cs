/*
 * Sets or clears the "LeanBack" bool on the Animator that must share its GameObject.
 */
using UnityEngine;

[System.Serializable]
public class HeadMotion : MonoBehaviour
{
	public virtual void LeanBack()
	{
		((Animator)GetComponent(typeof(Animator))).SetBool("LeanBack", true);
	}

	public virtual void LeanOut()
	{
		((Animator)GetComponent(typeof(Animator))).SetBool("LeanBack", false);
	}
}
