using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class VideoSlider : MonoBehaviour
{
	public monoflow.MPMP myVT;

	public ClipDetail myClipDetail;

	public virtual void Update()
	{
		// ClipDetail hands myVT over when it first plays a clip.
		if (myVT != null && !myVT.IsSeeking())
		{
			((Slider)GetComponent(typeof(Slider))).value = myVT.GetSeek(true);
		}
	}

	// The slider's value-changed event, when the player drags it.
	public virtual void OnSliderDrag(float value)
	{
		myClipDetail.movieScrub = value;
		myVT.SetSeeking(true);
	}
}
