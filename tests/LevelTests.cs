/*
 * Loads the level before each test and drives the father with keys, joystick touches and the shout
 * button, checking his walk, the camera, arrow, rain, hazards, checkpoints and the finish.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The Level scene: walking, shouting, checkpoints, hazards and the finish.
public class LevelTests : GameTest {
	public LevelTests () {
		Engine.Load("Level");
		Do("wait 0.02");
	}

	/// <summary>
	/// The father's position, his current clip name, and the x scale that tells which way he faces.
	/// </summary>
	static Vector3 Father { get { return Find("Father").transform.position; } }
	static string Clip { get { return Find("Father").GetComponent<tk2dAnimatedSprite>().CurrentClip.name; } }
	static float Facing { get { return Find("Father").transform.localScale.x; } }

	[Fact]
	public void KeysWalkTheFatherAndTheCameraArrowAndRainFollow () {
		// One second held gives x 200, so he walks 200 units a second; facing is -1 while moving
		// right.
		Do("hold RightArrow 1");
		Assert.Equal(200, Father.x, 2);
		Assert.Equal(("HeroRunSide", -1f), (Clip, Facing));
		Assert.Contains("play running", Printed());
		Assert.Equal(200, Find("RainCamera").transform.position.x);
		Assert.True(Find("MainCamera").transform.position.x > 100);
		// The arrow's forward vector has no height and a z to x ratio of 1.5.
		Vector3 pointing = Find("Arrow").transform.rotation * new Vector3(0, 0, 1);
		Assert.Equal((0, 1.5), (pointing.y, System.Math.Round(pointing.z / pointing.x, 1)));
		Vector2 rain = Find("Rain").renderer.material.mainTextureOffset;
		Assert.Equal((-Time.time / 2, -Time.time * 2), (rain.x, rain.y));
		Do("wait 0.02");
		Assert.Equal("HeroIdleSide", Clip);
		Do("hold LeftArrow 0.5");
		Assert.Equal((100f, 1f), (Father.x, Facing));
		Input.held.UnionWith(new[] { KeyCode.W, KeyCode.D });
		Engine.Frame();
		// With W and D held for one frame he moves 2.83 on each axis, about 4 along the diagonal,
		// and the back-running clip plays.
		Assert.Equal(102.83f, Father.x, 2);
		Assert.Equal(2.83f, Father.z, 2);
		Assert.Equal("HeroRunBack", Clip);
		Do("wait 60");
		Assert.True(Find("Rain").transform.position.x < 50);
	}

	[Fact]
	public void TheJoystickWalksTheFatherAndLiftingOrASecondFingerStops () {
		Do("touch 300 160 1");
		Assert.Equal(200, Father.x, 2);
		Assert.Equal(("HeroIdleSide", -1f), (Clip, Facing));
		Do("touch 160 300 0.5");
		Assert.Equal(100, Father.z, 2);
		Assert.Equal("HeroIdleBack", Clip);
		Input.touches = new[] { new Touch { position = new Vector2(160, 20), phase = TouchPhase.Stationary } };
		Engine.Frame();
		Assert.Equal("HeroRunFront", Clip);
		Input.touches = new[] { Input.touches[0], new Touch { position = new Vector2(300, 160), phase = TouchPhase.Began } };
		Engine.Frame();
		// 96 is 100 less one step of 4: the frame with the second finger down adds no movement and
		// idles the father.
		Assert.Equal(96, Father.z, 2);
		Assert.Equal("HeroIdleFront", Clip);
	}

	[Fact]
	public void AShoutIsAnsweredShowsTheArrowAndTheNextWaitsForItsEnd () {
		// The second Space while the first shout runs plays no second dad line.
		Do("press Space", "press Space");
		Assert.Equal("Dad: WALEED!", Find("Subtitle").guiText.text);
		Assert.Single(Printed(), line => line.StartsWith("play dad"));
		// Two seconds on, the shout button is hidden at y -0.5, the son answers and the arrow is
		// opaque; 1.1 seconds later the arrow has faded.
		Do("wait 2");
		Assert.Equal(-0.5f, Find("ShoutControl").transform.position.y);
		Assert.Equal("play son1", Printed().Last());
		Assert.Equal(1, Find("Arrow").GetComponent<tk2dSprite>().color.a, 1);
		Do("wait 1.1");
		Assert.True(Find("Arrow").GetComponent<tk2dSprite>().color.a <= 0);
		// The next shout is taken by touching the button once the answer is over.
		Do("wait 2.5", "touch 840 160");
		Assert.Equal(new[] { "play dad1", "play son1", "play dad2" }, Printed().Where(line => line.StartsWith("play dad") || line.StartsWith("play son")));
		Assert.Equal("Dad: WALEED, where are you?", Find("Subtitle").guiText.text);
	}

	[Fact]
	public void HazardsSendTheFatherBackToTheStartOrTheLastCheckpoint () {
		// The walk reaches a hazard: the left key then moves nothing, the camera stops following
		// and the screen fades.
		Do("hold UpArrow 0.5", "hold RightArrow 4", "hold DownArrow 0.5", "hold LeftArrow 1");
		Assert.Contains("request http://stats.example/game/set.php?q=2&key=ab44013cb3449b2957bffc042e401568", Printed());
		Assert.Equal(800, Father.x, 0);
		Assert.Equal(new Vector3(800, 1000, 0), Find("MainCamera").transform.position);
		Assert.Null(Find("MainCamera").GetComponent<SmoothFollow>());
		Assert.True(Find("Fade").guiTexture.color.a > 0.4f);
		Do("wait 3");
		Assert.Equal(Vector3.zero, Father);
		// Walking to x 400 shows the controls and places shawn; a later hazard returns him to this
		// checkpoint instead of the start.
		Do("hold RightArrow 2");
		Assert.Equal(0, Find("ArrowControls").transform.position.y);
		Assert.Equal(new Vector3(400, 0, 800), Find("shawn").transform.position);
		Assert.True(Find("MainCamera").transform.position.x > 100);
		Do("hold RightArrow 2", "wait 4");
		Assert.Equal(new Vector3(400, 0, 0), Father);
	}

	[Fact]
	public void TheFinishIsCountedAndLoadsTheEndScreen () {
		// The walk stops at z 552, short of where the held keys alone would end, the controls hide
		// and the fade begins; the end screen loads within 2.8 more seconds.
		Do("hold RightArrow 2", "hold UpArrow 3", "hold DownArrow 1");
		Assert.Contains("request http://stats.example/game/set.php?q=3&key=1f1bd2daf550b9c5260015a3446faa39", Printed());
		Assert.Equal(552, Father.z, 0);
		Assert.Equal(-0.5f, Find("ArrowControls").transform.position.y);
		Assert.True(Find("Fade").guiTexture.color.a > 0);
		Assert.DoesNotContain("load After Story", Printed());
		Do("wait 2.8");
		Assert.Equal("load After Story", Printed().Last());
	}

	[Fact]
	public void TheControlsAndTheFadeFitTheScreenAndTheSignIsInEnglish () {
		Assert.Equal(new Rect(0, 0, 320, 320), Find("ArrowControls").guiTexture.pixelInset);
		Assert.Equal(new Rect(-200, 80, 160, 160), Find("ShoutControl").guiTexture.pixelInset);
		Assert.Equal("Sign1", Find("Sign").GetComponent<tk2dSprite>().CurrentSprite.name);
		// On a 480 by 320 screen the fade inset covers the whole screen.
		Screen.width = 480;
		Screen.height = 320;
		Do("wait 0.02");
		Assert.Equal(new Rect(0, 0, 480, 320), Find("Fade").guiTexture.pixelInset);
		LanguageSelection.LANGUAGE = "ar";
		Engine.Load("Level");
		Do("wait 0.02");
		Assert.Equal("ArabicSign1", Find("Sign").GetComponent<tk2dSprite>().CurrentSprite.name);
	}
}
