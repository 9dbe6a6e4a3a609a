/*
 * Hides both canvases when enabled, plays the credits movie and grants an achievement. When
 * playback is 0.2 seconds from its end, it calls the fader's KillMe.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CreditsScroll : MonoBehaviour
{
	public Canvas introCanvas;

	public Canvas gameCanvas;

	public float speed;

	public CreditsFade myFader;

	public int maxY;

	public RawImage movieIMG;

	public Texture2D loadingTexture;

	public NewUIDatabase myDB;

	public monoflow.MPMP videoTextureScript;

	private float videoDuration;

	private bool videoPlaying;

	public virtual void OnEnable()
	{
		introCanvas.gameObject.SetActive(false);
		gameCanvas.gameObject.SetActive(false);
		StartMovie();
		myDB.DoSteamAchievement("Achievement_GameEnding");
	}

	public virtual void StartMovie()
	{
		videoPlaying = false;
		movieIMG.texture = loadingTexture;
		movieIMG.gameObject.SetActive(true);
		string path = Application.streamingAssetsPath + "/Baked_Credits.mp4";
		videoTextureScript.autoPlay = true;
		videoTextureScript.looping = false;
		videoTextureScript.volume = 1f;
		videoTextureScript.Load(path);
	}

	public virtual void Update()
	{
		// The first frame with a texture swaps out the loading image and records the duration;
		// only after that can the end check run.
		if (videoTextureScript.IsPlaying() && movieIMG.texture == loadingTexture && videoTextureScript.GetVideoTexture() != null)
		{
			movieIMG.texture = videoTextureScript.GetVideoTexture();
			videoDuration = (float)videoTextureScript.GetDuration();
			videoPlaying = true;
		}
		else if (videoPlaying && videoDuration - videoTextureScript.GetSeek(false) < 0.2f)
		{
			myFader.KillMe();
			videoPlaying = false;
		}
	}
}
