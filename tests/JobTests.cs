/*
 * xUnit tests that build a Scene, step it in 0.1 s frames and check the visible results: labels,
 * subtitle lines, score, watched flags, fades, the light and the loading bar. Play fills a clip
 * with run time 135 and score 10, starts it and steps six frames.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Time is static in the engine stand-in, so every test that steps frames stays in this one class.
public class JobTests
{
	static Scene Play(int movieID, string subs = "One%2%Two%4%Three%5.5", bool subtitles = true)
	{
		Scene s = new Scene(AppContext.BaseDirectory + "StreamingAssets");
		s.db.subtitlesEnabled = subtitles;
		s.Fill(movieID, 135, subs, 10, 0);
		s.clip.PlayTheVideo();
		s.Step(6);
		return s;
	}

	static string Line(Scene s) => s.clip.subtitleText[0].text;
	static bool LeanBack(Scene s) => ((Animator)s.clip.myHeadController.GetComponent(typeof(Animator))).GetBool("LeanBack");

	[Fact]
	public void FillDetailsShowsLabelRunTimeAndSubtitles()
	{
		Scene s = new Scene("");
		s.Fill(5, 135, "One%2", 10, 0);
		// 135 s gives "2 min 15 sec", and the expected label is not the "Clip 5" name that Fill
		// passes.
		Assert.Equal("CornerStone - [ClipD111~A.MPEG] 2 min 15 sec", s.clip.myText.text + " " + s.clip.myRunTime.text);
		// The subtitles are split at % into text and time, with a blank line and time 9999
		// appended.
		Assert.Equal(new[] { "One", "2", " ", "9999" }, s.clip.subtitleArray);
		Assert.NotNull(s.clip.myThumbnail.overrideSprite);
		Assert.Throws<ArgumentException>(() => s.clip.FillDetails(new Texture2D(320, 240), "", 1, 5, "", 1, s.db, 0));
	}

	[Fact]
	public void PlayedClipFollowsSubtitlesAndScoresInFullAtTheEnd()
	{
		Scene s = Play(5);
		Assert.True(s.clip.guiButton.interactable && LeanBack(s) && s.emotion.ambientAudio.volume < 1);
		Assert.Same(s.player.GetVideoTexture(), s.clip.moviePlayerRawImage.texture);
		List<string> lines = new List<string> { Line(s) };
		// Sixty more frames (6 s) pass the 5.5 s end, and each change of line is recorded, ending
		// in a blank line and then empty text.
		for (int f = 0; f < 60; f++, s.Step(1))
			if (lines[lines.Count - 1] != Line(s)) lines.Add(Line(s));
		Assert.Equal(new[] { "One", "Two", "Three", " ", "" }, lines);
		Assert.Equal(10, s.emotion.score);
		Assert.True(s.db.movieWatched[0] && !LeanBack(s) && s.emotion.ambientAudio.volume == 1);
	}

	[Fact]
	public void ScrubbingSeeksAndRestartsTheSubtitleScan()
	{
		Scene s = Play(5);
		s.Step(40);
		// At 4.6 s of engine time the line is "Three" and the slider shows 70–80% of the clip.
		Assert.Equal("Three", Line(s));
		Assert.InRange(s.clip.mySlider.value, 0.7f, 0.8f);
		s.slider.OnSliderDrag(0.1f);
		s.Step(1);
		// Dragging to 10% seeks back, and the next frame shows the first line again at 0.6–0.7 s
		// of play.
		Assert.Equal("One", Line(s));
		Assert.InRange(s.player.GetSeek(false), 0.6f, 0.7f);
	}

	[Fact]
	public void CancelCountsHalfTheScoreOnlyWhilePlaying()
	{
		Scene s = Play(5);
		s.clip.PlayerCancels();
		s.Step(2);
		s.clip.PlayerCancels();
		// A cancel while playing scores half of 10, and the second cancel, two frames later, adds
		// nothing.
		Assert.Equal(5, s.emotion.score);
		Assert.True(s.db.movieWatched[0] && !s.player.IsPlaying());
	}

	[Fact]
	public void SubtitlesOffHideTheLineAndAnEmptyStringShowsItBlank()
	{
		Scene s = Play(5, "", false);
		Assert.True(s.clip.IsVideoLoaded() && Line(s) == "");
		Assert.False(s.clip.subtitleText[0].gameObject.activeSelf);
	}

	[Fact]
	public void MissingMovieFileNeverPlaysAndAddsNoScore()
	{
		Scene s = Play(99);
		s.Step(60);
		Assert.False(s.clip.IsVideoLoaded() || s.player.IsPlaying() || s.emotion.score != 0);
	}

	[Fact]
	public void CreditsPlayUnlockTheAchievementAndFadeAtTheEnd()
	{
		Scene s = new Scene(AppContext.BaseDirectory + "StreamingAssets");
		s.Enable(s.credits);
		Assert.False(s.credits.introCanvas.gameObject.activeSelf || s.credits.gameCanvas.gameObject.activeSelf);
		Assert.Contains("Achievement_GameEnding", Steamworks.SteamUserStats.achievements);
		s.Step(28);
		Assert.Same(s.creditsPlayer.GetVideoTexture(), s.credits.movieIMG.texture);
		Assert.Equal(0, s.fade.color.a);
		s.creditsPlayer.SeekTo(2.85f);
		s.Step(6);
		// Alpha is 1 minus the seconds left, so 0.5 means the one-second fade began 0.5 s earlier.
		// Fifteen more frames pass the deadline, and alpha stays capped at 1.
		Assert.Equal(0.5f, s.fade.color.a, 2);
		s.Step(15);
		Assert.Equal(1, s.fade.color.a);
	}

	[Fact]
	public void KilledButtonIsDisabledAndItsTextFadesOverASecond()
	{
		Scene s = new Scene("");
		s.killButton.KillMe();
		Assert.False(((Button)s.killButton.GetComponent(typeof(Button))).enabled);
		s.Step(5);
		// Half a second after KillMe the text alpha is about 0.5, and by 1.1 s it is at or below
		// 0.
		Assert.InRange(s.buttonText.color.a, 0.45f, 0.55f);
		s.Step(6);
		Assert.InRange(s.buttonText.color.a, -0.1f, 0);
	}

	[Fact]
	public void LightFlickersInRangeOrSwapsRedAndBlueHalfASecondApart()
	{
		Scene s = new Scene("");
		s.Step(200);
		Assert.InRange(s.flicker.myLight.intensity, 4.49f, 5.01f);
		s.flicker.changeColor = true;
		float last = -1;
		int swaps = 0;
		for (int f = 0; f < 100; f++)
		{
			Color was = s.flicker.myLight.color;
			s.Step(1);
			if (s.flicker.myLight.color != was)
			{
				// Each change must swap red and blue at least 0.45 s after the last one. Because
				// last starts at -1, the first change always passes that check.
				Assert.True(s.flicker.myLight.color == (was == Color.red ? Color.blue : Color.red) && Time.time - last > 0.45f);
				last = Time.time;
				swaps++;
			}
		}
		Assert.True(swaps > 5);
	}

	[Fact]
	public void LoadingBarGrowsInFifteenPixelStepsWhileTheDriveGurgles()
	{
		Scene s = new Scene("");
		s.bar.StartBar(2f);
		s.Step(8);
		// After 0.8 s the bar is 65 px wide, and by 2.1 s the gurgle plays and the bar has stopped
		// working.
		Assert.Equal(65, s.bar.loadBar.rectTransform.sizeDelta.x);
		s.Step(13);
		Assert.True(s.bar.envSound.gurgle.isPlaying && !s.bar.working);
	}
}
