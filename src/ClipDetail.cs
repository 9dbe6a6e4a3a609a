/*
 * Drives one clip's playback through a state machine advanced in Update. FillDetails sets up the
 * clip and makes it ReadyToLoad, and PlayTheVideo starts loading. The clip becomes Playing once
 * the player shows a texture and delayBeforePlay has passed. Playback ends with the full score
 * when it stops, or with half the score through PlayerCancels. Complete runs CleanUpVideo, which
 * returns the clip to ReadyToLoad.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ClipDetail : MonoBehaviour
{
	public Image myThumbnail;

	public Text myText;

	public Text myRunTime;

	public RawImage moviePlayerRawImage;

	public monoflow.MPMP videoTextureScript;

	public float myClipScore;

	public int myMovieID;

	public Text[] subtitleText;

	public string[] subtitleArray;

	public int subtitlePosition;

	public bool subtitleDirty;

	public float movieScrub;

	public float delayBeforePlay;

	public Slider mySlider;

	public ExamineCamera examineCamera;

	public EmotionManager myEmotionManager;

	public HeadMotion myHeadController;

	public NewUIDatabase myDBObject;

	public int myDBIndex;

	public GameObject guiOBJ;

	public Texture loadingTexture;

	public bool reload;

	public Button guiButton;

	private ClipState currentState;

	private float delay;

	public ClipDetail()
	{
		delayBeforePlay = 0.2f;
		currentState = ClipState.New;
	}

	public virtual void Update()
	{
		switch (currentState)
		{
		case ClipState.Loading:
			// Leaving Loading needs both playback started and a texture; until then a pending
			// reload retries PlayTheVideo.
			if (videoTextureScript.IsPlaying() && videoTextureScript.GetVideoTexture())
			{
				delay = 0;
				currentState = ClipState.Loaded;
			}
			else if (reload)
			{
				reload = false;
				PlayTheVideo();
			}
			break;
		case ClipState.Loaded:
			// delay is zeroed on entering Loaded, so with the default 0.2 the button unlocks about
			// 0.2 seconds after the texture appears.
			if (delay >= delayBeforePlay)
			{
				guiButton.interactable = true;
				currentState = ClipState.Playing;
			}
			else
			{
				delay += Time.deltaTime;
			}
			break;
		case ClipState.Playing:
			UpdatePlaying();
			break;
		case ClipState.Cancelled:
			// Cancelled lasts one frame before Complete, so a cancelled clip is also cleaned up
			// and marked watched.
			currentState = ClipState.Complete;
			break;
		case ClipState.Complete:
			CleanUpVideo();
			break;
		}
	}

	public virtual void FillDetails(Texture2D thumb, string text, int time, int movieID, string subs, int myScore, NewUIDatabase databaseOBJ, int databaseI)
	{
		// Takes a fixed 320 by 241 pixel region of thumb, with a centred pivot and one pixel per
		// unit.
		myThumbnail.overrideSprite = Sprite.Create(thumb, new Rect(0, 0, 320, 241), new Vector2(0.5f, 0.5f), 1);
		// E.g. time 125 gives minutes (125-5)/60 = 2 and seconds 5, shown as "2 min 5 sec".
		int minutes = (time - (time % 60)) / 60;
		int seconds = time % 60;
		myRunTime.text = minutes.ToString() + " min " + seconds.ToString() + " sec";
		// After the split, text and times alternate. The appended pair adds a blank line timed
		// 9999, which halts the scan in UpdatePlaying for any playback time under 9999 seconds.
		subs = subs + "% %9999";
		subtitleArray = subs.Split('%');
		myClipScore = myScore;
		myMovieID = movieID;
		int showID = myMovieID + 1111;
		// E.g. movieID 5 gives showID 1116, and the title uses "111".
		myText.text = "CornerStone - [ClipD" + showID.ToString().Substring(0, 3) + "~A.MPEG]";
		myDBIndex = databaseI;
		myDBObject = databaseOBJ;
		moviePlayerRawImage.gameObject.SetActive(false);
		moviePlayerRawImage.texture = loadingTexture;
		currentState = ClipState.ReadyToLoad;
	}

	public virtual void PlayTheVideo()
	{
		guiOBJ.SetActive(false);
		subtitleText[0].gameObject.SetActive(myDBObject.subtitlesEnabled);
		subtitlePosition = 0;
		myDBObject.lastMovieWatched = myDBIndex;
		myEmotionManager.DuckAudio();
		myHeadController.LeanBack();
		moviePlayerRawImage.gameObject.SetActive(true);
		VideoSlider vs = (VideoSlider)mySlider.GetComponent(typeof(VideoSlider));
		vs.myVT = videoTextureScript;
		guiButton.interactable = false;
		string path = Application.streamingAssetsPath + "/D" + myMovieID + ".mp4";
		videoTextureScript.looping = false;
		videoTextureScript.volume = 1f;
		videoTextureScript.autoPlay = true;
		videoTextureScript.SetSeeking(false);
		videoTextureScript.SeekTo(0);
		videoTextureScript.rate = 1f;
		videoTextureScript.Load(path);
		currentState = ClipState.Loading;
		AnalyticsHelper.LoadVideoEvent(path);
		// If Load did not start loading, the next Loading frame calls PlayTheVideo again.
		if (!videoTextureScript.IsLoading())
		{
			reload = true;
		}
	}

	public virtual void PlayerCancels()
	{
		if (currentState == ClipState.Playing)
		{
			// Only a Playing clip can be cancelled, earning half its score, e.g. 10 gives 5.
			myEmotionManager.AddScore(myClipScore / 2);
			currentState = ClipState.Cancelled;
		}
	}

	public virtual void UpdatePlaying()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		if (!videoTextureScript.IsPlaying())
		{
			myEmotionManager.AddScore(myClipScore);
			myClipScore = 0;
			currentState = ClipState.Complete;
		}
		else
		{
			// Multiplied by GetDuration below to match subtitle seconds, so it is used as a
			// fraction of the clip.
			float curSeek = videoTextureScript.GetSeek(true);
			if (videoTextureScript.IsSeeking())
			{
				videoTextureScript.SetSeeking(false);
				videoTextureScript.SeekTo(movieScrub, true);
				videoTextureScript.rate = 1f;
				curSeek = movieScrub;
				// Restarting the scan from the first entry keeps subtitles right after a backward
				// jump.
				subtitlePosition = 0;
				subtitleDirty = false;
			}
			// Even indices hold text and odd ones the time it ends; pairs whose time has passed
			// are skipped.
			while (UnityScript.Lang.UnityBuiltins.parseFloat(subtitleArray[subtitlePosition + 1]) < curSeek * videoTextureScript.GetDuration())
			{
				subtitlePosition += 2;
			}
			subtitleText[0].text = subtitleArray[subtitlePosition];
			if (examineCamera.IsExamining)
			{
				if (examineCamera.IsBlack)
				{
					PlayTheVideo();
				}
				examineCamera.IsExamining = false;
			}
			// When the texture first exists it replaces the loading image and sets IsExamining, so
			// the next frame restarts the video if IsBlack is set.
			if (videoTextureScript.GetVideoTexture() != null && moviePlayerRawImage.texture == loadingTexture)
			{
				examineCamera.IsExamining = true;
				moviePlayerRawImage.texture = videoTextureScript.GetVideoTexture();
			}
		}
	}

	public virtual void CleanUpVideo()
	{
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		subtitlePosition = 0;
		subtitleDirty = false;
		subtitleText[0].text = string.Empty;
		guiOBJ.SetActive(false);
		myDBObject.MarkMovieWatched(myDBIndex);
		myEmotionManager.DuckOut();
		myHeadController.LeanOut();
		videoTextureScript.Pause();
		moviePlayerRawImage.gameObject.SetActive(false);
		moviePlayerRawImage.texture = loadingTexture;
		currentState = ClipState.ReadyToLoad;
	}

	public virtual bool IsVideoLoaded()
	{
		// Relies on the declared order of ClipState values.
		return currentState >= ClipState.Loaded;
	}
}
