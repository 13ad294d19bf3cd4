/*
 * Checks the splash and menu scenes: the splash handing over after five seconds, a banner per menu
 * load, Start and GoGame loading the main scene, the tutorial button, and the music.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void SplashLoadsTheMenuAfterFiveSeconds()
	{
		Launch(0);
		// 4.8 s is 240 frames; the menu must not exist yet, and must appear within ten more
		// frames, by 5 s.
		Engine.Run(4.8f);
		Assert.Null(GameObject.Find("Buttons"));
		Engine.Run(0.2f);
		Assert.NotNull(GameObject.Find("Buttons"));
	}

	[Fact]
	public void MenuShowsABannerAndStartLoadsTheMainScene()
	{
		Launch(1);
		Assert.Single(Regex.Matches(output.ToString(), "banner"));
		Engine.Click("Buttons", "StartBTN");
		Engine.Frame();
		Assert.NotNull(GameObject.Find("Player"));
		Assert.Equal(2, Regex.Matches(output.ToString(), "banner").Count);
	}

	[Fact]
	public void GoGameShowsLoadingDancesAndLoadsSceneTwoOnce()
	{
		Launch(1);
		Engine.Click("Loader", "GoGame");
		var text = Get<Text>("LoadingText");
		var dancer = Get<Animator>("DancingNeighbor");
		Assert.Equal("Loading...", text.text);
		Assert.Equal("dance", dancer.trigger);
		Engine.Run(0.5f);
		float alpha = text.color.a;
		Engine.Run(0.3f);
		Assert.NotEqual(alpha, text.color.a);
		dancer.trigger = null;
		Engine.Click("Loader", "GoGame");
		Assert.Null(dancer.trigger);
		Engine.Run(2.1f);
		Assert.Null(GameObject.Find("Player"));
		Engine.Run(0.2f);
		Assert.NotNull(GameObject.Find("Player"));
	}

	[Fact]
	public void TutorialButtonHidesThePanel()
	{
		Launch(1);
		Engine.Click("Tutorial", "PlayTutorialBTN");
		Assert.Null(GameObject.Find("TutorialPanel"));
	}

	[Fact]
	public void MusicPlaysOneTensionClipAfterAnotherAndOnePlayerStays()
	{
		Launch(1);
		var music = GameObject.Find("Music");
		var audio = music.GetComponent<AudioSource>();
		Assert.Contains(audio.clip.name, new[] { "tension1", "tension2" });
		// Past the first clip's length, isPlaying stays true only if a clip was played again.
		Engine.Run(audio.clip.length + 0.1f);
		Assert.True(audio.isPlaying);
		Engine.Click("Buttons", "StartBTN");
		Engine.Run(0.1f);
		// A load destroys objects not marked with DontDestroyOnLoad, so the same Music object must
		// have been kept.
		Assert.Same(music, GameObject.Find("Music"));
		Assert.Single(Engine.objects, g => g.name == "Music");
	}
}
