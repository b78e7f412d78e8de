/*
 * Runs the language, intro and story scenes from a fresh world and checks the language choice,
 * pictures, menu, sound toggle, play request, music across reloads, Escape, the web check and
 * layout sizes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The Language, Intro and Story scenes, and the music and Escape across scenes.
public class IntroTests : GameTest {
	/// <summary>
	/// The line printed when play is chosen.
	/// </summary>
	const string PlayCounted = "request http://stats.example/counter/set.php?q=1&key=d8a1bcd3875526e7a7978d23f50abd51";

	[Fact]
	public void TouchingALanguageSetsItHidesTheButtonsAndLoadsTheIntro () {
		// Starting from Arabic lets the check after the touch prove that it switched to English.
		LanguageSelection.LANGUAGE = "ar";
		Engine.Load("Language");
		GameObject allgui = Find("allgui");
		Do("touch 100 100");
		Assert.DoesNotContain("load Intro", Printed());
		Do("touch 288 320");
		Assert.Equal("en", LanguageSelection.LANGUAGE);
		Assert.Equal(10, allgui.transform.position.x);
		Assert.Contains("play click", Printed());
		Assert.Contains("load Intro", Printed());
	}

	[Fact]
	public void ThreeArabicPicturesThenTheMenuSlidesInAndTheKeysUnlock () {
		Engine.Load("Language");
		Do("touch 672 320");
		Assert.Equal("ar", LanguageSelection.LANGUAGE);
		Assert.Equal("introAr1", TextureOf("Picture"));
		Do("wait 6");
		Assert.Equal("introAr2", TextureOf("Picture"));
		// At 6 + 6.9 = 12.9 seconds the third picture shows but Return does nothing; a second
		// later the menu is at y 0 and Return plays dom.
		Do("wait 6.9", "press Return");
		Assert.Equal("introAr3", TextureOf("Picture"));
		Assert.Equal("logo", TextureOf("Logo"));
		Assert.DoesNotContain("play dom", Printed());
		Do("wait 1");
		Assert.Equal(0, Find("Menu").transform.position.y);
		Do("press Return");
		Assert.Contains("play dom", Printed());
	}

	[Fact]
	public void KeysMoveTheHighlightOpenAboutAndPlay () {
		Engine.Load("Intro");
		Do("wait 10", "press DownArrow", "wait 0.1");
		Assert.Contains("play move", Printed());
		Assert.Equal("AboutActive", TextureOf("About"));
		Assert.Equal("PlayIdle", TextureOf("Play"));
		// Return slides the menu to x 2 for the about panel and a second Return slides it back to
		// 0, each within 0.6 seconds.
		Do("press Return", "wait 0.6");
		Assert.Equal(2, Find("Menu").transform.position.x);
		Do("press Return", "wait 0.6");
		Assert.Equal(0, Find("Menu").transform.position.x);
		Do("press UpArrow", "press Return");
		Assert.Contains(PlayCounted, Printed());
		// At 1.5 seconds after play the logo is fading and the white cover is opaque, but the
		// story loads only by 3.5 seconds.
		Do("wait 1.5");
		Assert.True(Find("Logo").guiTexture.color.a < 1);
		Assert.Equal(2, Find("Play").transform.position.x);
		Assert.True(Find("WhitePixel").GetComponent<tk2dSprite>().color.a >= 1);
		Assert.DoesNotContain("load Story", Printed());
		Do("wait 2");
		Assert.Contains("load Story", Printed());
	}

	[Fact]
	public void TouchesOpenAboutGoBackMuteAndPlay () {
		Engine.Load("Intro");
		Do("wait 10");
		// Two fingers down in one frame, the first on play, start nothing; the touches are then
		// emptied so later frames see none.
		Input.touches = new[] { new Touch { position = new Vector2(480, 288) }, new Touch { position = new Vector2(100, 100) } };
		Engine.Frame();
		Input.touches = new Touch[0];
		Assert.DoesNotContain("play dom", Printed());
		Do("touch 480 192", "wait 0.6");
		Assert.Equal(2, Find("Menu").transform.position.x);
		Do("touch 480 96", "wait 0.6");
		Assert.Equal(0, Find("Menu").transform.position.x);
		// The same spot toggles the sound, muting the music and back to 0.28, with the matching
		// texture.
		Do("touch 864 576");
		Assert.Equal(0, Find("BackgroundMusic").audio.volume);
		Assert.Equal("audioOff", TextureOf("Sound"));
		Do("touch 864 576");
		Assert.Equal(0.28f, Find("BackgroundMusic").audio.volume);
		Assert.Equal("audioOn", TextureOf("Sound"));
		Do("touch 480 288", "wait 3.5");
		Assert.Contains(PlayCounted, Printed());
		Assert.Contains("load Story", Printed());
	}

	[Fact]
	public void OneMusicLivesOnAndEscapeGoesBackReturnsOrQuits () {
		Engine.Load("Language");
		// Escape from the about panel returns the menu to x 0, whether it was opened by touch or
		// by keys.
		Do("touch 288 320", "wait 10", "touch 480 192", "press Escape", "wait 0.6");
		Assert.Equal(0, Find("Menu").transform.position.x);
		Do("press DownArrow", "press Return", "press Escape", "wait 0.6");
		Assert.Equal(0, Find("Menu").transform.position.x);
		Do("press Return", "press Return", "press UpArrow");
		Assert.DoesNotContain("quit", Printed());
		GameObject music = Find("BackgroundMusic");
		// Escape in the story gives the second intro load, yet the music object is the same one
		// and played once.
		Do("press Return", "wait 3.5", "press Escape", "wait 0.1");
		Assert.Equal(2, Printed().Count(line => line == "load Intro"));
		Assert.Same(music, Find("BackgroundMusic"));
		Assert.Single(Printed(), "play music");
		Do("press Escape");
		Assert.Equal("quit", Printed().Last());
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TheStoryShowsItsLineEndsTheMusicAndLoadsTheLevel () {
		Engine.Load("Intro");
		Engine.Load("Story");
		// The subtitle is still empty at 1.7 seconds and shows by 1.9.
		Do("wait 1.7");
		Assert.Equal("", Find("Subtitle").guiText.text);
		Do("wait 0.2");
		Assert.Equal("Dad: WALEED!!!", Find("Subtitle").guiText.text);
		Assert.Contains("play story", Printed());
		Vector3 camera = Find("StoryCamera").transform.position;
		Assert.NotEqual(0, camera.x);
		Assert.Equal(-200, camera.z);
		// The music is gone between 12.4 and 12.5 seconds and the level loads by 14.9.
		Do("wait 10.7");
		Assert.NotNull(Find("BackgroundMusic"));
		Do("wait 0.1");
		Assert.Null(Find("BackgroundMusic"));
		Do("wait 2.4");
		Assert.Contains("load Level", Printed());

		LanguageSelection.LANGUAGE = "ar";
		Engine.Load("Story");
		Do("wait 2");
		Assert.Equal("", Find("Subtitle").guiText.text);
	}

	[Fact]
	public void AWebBuildOffTheListedSitesQuitsAndSpaceQuits () {
		// A web build at an unlisted address quits and then opens the studio page; the first two
		// printed lines are not checked.
		Application.isWebPlayer = true;
		Application.absoluteURL = "http://copy.example/game/";
		Engine.Load("Language");
		Do("wait 0.02");
		Assert.Equal(new[] { "quit", "open http://www.studio.example/" }, Printed().Skip(2));
		Engine.Reset();
		Application.isWebPlayer = true;
		// At a listed address the language scene stays, but the intro still quits.
		Application.absoluteURL = "http://gamejolt.com/games/";
		Engine.Load("Language");
		Do("wait 0.02");
		Assert.DoesNotContain("quit", Printed());
		Engine.Load("Intro");
		Do("wait 0.02");
		Assert.Contains("quit", Printed());
		Engine.Reset();
		Engine.Load("Language");
		Do("press Space");
		Assert.Equal("quit", Printed().Last());
	}

	[Fact]
	public void ButtonsPicturesAndSubtitlesFitTheScreenInEnglish () {
		// With a 960 pixel screen height the play button is 240 by 120 and the picture 1280 by
		// 960, both centred.
		Screen.height = 960;
		Engine.Load("Intro");
		Do("wait 0.02");
		Assert.Equal(new Rect(-120, -60, 240, 120), Find("Play").guiTexture.pixelInset);
		Assert.Equal(new Rect(-640, -480, 1280, 960), Find("Picture").guiTexture.pixelInset);
		Assert.Equal("introEn1", TextureOf("Picture"));
		Assert.Equal("logoEn", TextureOf("Logo"));
		Assert.Equal("backEn", TextureOf("Back"));
		Do("wait 5");
		Assert.Equal("introEn2", TextureOf("Picture"));
		// Subtitle font size follows screen width: 30 at 960, 25 at 800 and 15 at 480.
		foreach (int width in new[] { 960, 800, 480 }) {
			Screen.width = width;
			Engine.Load("Story");
			Do("wait 0.02");
			Assert.Equal(width == 960 ? 30 : width == 800 ? 25 : 15, Find("Subtitle").guiText.fontSize);
		}
	}
}
