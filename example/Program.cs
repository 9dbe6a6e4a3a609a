// Plays the Unity engine's part: builds the scene, calls Start, steps frames calling every
// active script's Update (the players' too) and makes the player's clicks.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Test bench: the constructor builds and wires every scripted object, and Step then drives them
/// frame by frame.
/// </summary>
public class Scene
{
	/// <summary>
	/// Every MonoBehaviour in creation order, which is the order Step runs Update in, so the clip
	/// updates before its player each frame.
	/// </summary>
	List<MonoBehaviour> scripts = new List<MonoBehaviour>();
	public ClipDetail clip;
	public monoflow.MPMP player, creditsPlayer;
	public VideoSlider slider;
	public NewUIDatabase db;
	public EmotionManager emotion;
	public CreditsScroll credits;
	public Image fade;
	public KIllButton killButton;
	public Text buttonText;
	public LightFlicker flicker;
	public LoadingBar bar;

	public Scene(string streamingAssets)
	{
		// Time and Application are static in the stub, so each new Scene resets them for all code.
		Application.streamingAssetsPath = streamingAssets;
		Time.time = 0;
		db = Add<NewUIDatabase>();
		db.subtitlesEnabled = true;
		db.movieWatched = new bool[4];
		emotion = Add<EmotionManager>();
		emotion.ambientAudio = Add<AudioSource>();
		clip = Add<ClipDetail>();
		clip.myThumbnail = Add<Image>();
		clip.myText = Add<Text>();
		clip.myRunTime = Add<Text>();
		clip.moviePlayerRawImage = Add<RawImage>();
		clip.videoTextureScript = player = Add<monoflow.MPMP>();
		clip.subtitleText = new Text[] { Add<Text>() };
		clip.mySlider = Add<Slider>();
		// VideoSlider, HeadMotion and CreditsFade find their Slider, Animator and Image through
		// GetComponent on their own object, which is why those GameObjects are shared.
		slider = Add<VideoSlider>(clip.mySlider.gameObject);
		slider.myClipDetail = clip;
		clip.examineCamera = Add<ExamineCamera>();
		clip.myEmotionManager = emotion;
		clip.myHeadController = Add<HeadMotion>();
		Add<Animator>(clip.myHeadController.gameObject);
		clip.guiOBJ = new GameObject();
		clip.loadingTexture = new Texture2D(1, 1);
		clip.guiButton = Add<Button>();

		credits = Add<CreditsScroll>();
		credits.introCanvas = Add<Canvas>();
		credits.gameCanvas = Add<Canvas>();
		credits.myFader = Add<CreditsFade>();
		fade = Add<Image>(credits.myFader.gameObject);
		fade.color = new Color(0, 0, 0, 0);
		credits.movieIMG = Add<RawImage>();
		credits.myDB = db;
		credits.videoTextureScript = creditsPlayer = Add<monoflow.MPMP>();
		// Inactive, so Step skips CreditsScroll's Update until Enable turns it on.
		credits.gameObject.SetActive(false);

		killButton = Add<KIllButton>();
		Add<Button>(killButton.gameObject);
		buttonText = Add<Text>(killButton.gameObject);
		flicker = Add<LightFlicker>();
		flicker.myLight = Add<Light>();
		bar = Add<LoadingBar>();
		bar.loadBar = Add<Image>();
		bar.envSound = Add<EnvironmentAudioManager>();
		bar.envSound.gurgle = Add<AudioSource>();
		// Start runs once, after all the wiring, on each script that has a public Start.
		scripts.ForEach(s => Call(s, "Start"));
	}

	/// <summary>
	/// Makes a new GameObject unless one is given. Only MonoBehaviours are registered for Start and
	/// Update, so Image, Text and AudioSource are not.
	/// </summary>
	T Add<T>(GameObject go = null) where T : Component, new()
	{
		T c = (go ?? new GameObject()).AddComponent<T>();
		if (c is MonoBehaviour s) scripts.Add(s);
		return c;
	}

	static void Call(object o, string message) => o.GetType().GetMethod(message)?.Invoke(o, null);

	public void Fill(int movieID, int time, string subs, int score, int index) =>
		clip.FillDetails(new Texture2D(320, 241), "Clip " + movieID, time, movieID, subs, score, db, index);

	/// <summary>
	/// The stub's SetActive only sets a flag, so OnEnable is called here by hand.
	/// </summary>
	public void Enable(MonoBehaviour s)
	{
		s.gameObject.SetActive(true);
		Call(s, "OnEnable");
	}

	/// <summary>
	/// Each frame is a fixed 0.1 s, so n frames move Time.time by about 0.1·n; for example, 6
	/// frames reach roughly 0.6 s.
	/// </summary>
	public void Step(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			Time.deltaTime = 0.1f;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour s in scripts)
				if (s.enabled && s.gameObject.activeSelf) Call(s, "Update");
		}
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		// Positional arguments with defaults: 0 is the StreamingAssets folder, 1 the movie id, 2
		// the run time in seconds, 3 the subtitle string and 4 the score.
		string Arg(int i, string fallback) => args.Length > i ? args[i] : fallback;
		Scene s = new Scene(Arg(0, Path.Combine(AppContext.BaseDirectory, "StreamingAssets")));
		int id = int.Parse(Arg(1, "5")), time = int.Parse(Arg(2, "135")), score = int.Parse(Arg(4, "10"));
		string subs = Arg(3, "Where am I?%2%Keep watching.%4%It ends here.%5.5"), line = "";
		bool dragged = false;

		s.Fill(id, time, subs, score, 0);
		Console.WriteLine(s.clip.myText.text + ", " + s.clip.myRunTime.text);
		s.clip.PlayTheVideo();
		// Runs until slot 0 is marked watched. After the first 10 frames it also stops once the
		// player is neither playing nor loaded, which ends it when the file never loads.
		for (int f = 0; !s.db.movieWatched[0] && (f < 10 || s.player.IsPlaying() || s.clip.IsVideoLoaded()); f++)
		{
			s.Step(1);
			if (line != s.clip.subtitleText[0].text)
				Console.WriteLine(s.player.GetSeek(false).ToString("0.0") + " s: \"" + (line = s.clip.subtitleText[0].text) + "\"");
			// Because the assignment sits inside the test, the drag happens only once, on the
			// first frame past half of the clip.
			if (!dragged && (dragged = s.player.GetSeek(true) > 0.5f))
			{
				Console.WriteLine("slider dragged back to 10%");
				s.slider.OnSliderDrag(0.1f);
			}
		}
		Console.WriteLine("score " + s.emotion.score + ", watched " + s.db.movieWatched[0]);

		s.Fill(id, time, subs, score, 1);
		s.clip.PlayTheVideo();
		for (int f = 0; f < 100 && s.player.GetSeek(true) < 0.5f; f++) s.Step(1);
		s.clip.PlayerCancels();
		s.Step(3);
		Console.WriteLine("cancelled: score " + s.emotion.score);

		s.bar.StartBar(2f);
		s.killButton.KillMe();
		// The step sits in the iterator, so the first line prints before any frame and later lines
		// print every 0.5 s, up to 2 s.
		for (int i = 0; i < 5; i++, s.Step(5))
			Console.WriteLine("bar " + s.bar.loadBar.rectTransform.sizeDelta.x + " px, button alpha " + s.buttonText.color.a.ToString("0.0") + ", light " + s.flicker.myLight.intensity);
		s.flicker.changeColor = true;
		for (int i = 0; i < 4; i++)
		{
			s.Step(5);
			Console.WriteLine("light " + (s.flicker.myLight.color == Color.red ? "red" : "blue"));
		}

		s.Enable(s.credits);
		// This loop also steps after checking. It prints every fifth frame and stops once alpha
		// reaches 1, or after 999 frames.
		for (int f = 1; f < 1000 && s.fade.color.a < 1; f++, s.Step(1))
			if (f % 5 == 0) Console.WriteLine("credits fade alpha " + s.fade.color.a.ToString("0.0"));
		Console.WriteLine("credits faded, alpha " + s.fade.color.a);
	}
}
