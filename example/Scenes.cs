// The host's scenes: each builds its objects from the game's own classes, their public fields set
// as the scene file would, with blank named placeholders for art and sound.
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// The keys are the names Engine.Load and Application.LoadLevel look up, so a builder is
	/// reached only by its exact name, including the space in "After Story".
	/// </summary>
	public static void Register () {
		Engine.scenes["Language"] = Language;
		Engine.scenes["Intro"] = Intro;
		Engine.scenes["Story"] = Story;
		Engine.scenes["Level"] = Level;
		Engine.scenes["After Story"] = AfterStory;
	}

	static Texture Art (string name) {
		// Placeholder art and sound carry only a name, which is what Show and the printed "play"
		// lines report.
		return new Texture { name = name };
	}

	static AudioClip Sound (string name) {
		return new AudioClip { name = name };
	}

	// A child's position is given from its parent's.
	static GameObject Make (string name, Vector3 position, GameObject parent = null) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			// The parent is set before the position, so Transform keeps the given offset from the
			// parent and the child moves with it. A Logo at (0.5, 0.75) under the Menu at (0, -1)
			// lands at (0.5, -0.25).
			go.transform.parent = parent.transform;
			position = position + parent.transform.position;
		}
		go.transform.position = position;
		return go;
	}

	static GUITexture Gui (GameObject go, string texture, Rect inset, Color color) {
		GUITexture gui = go.AddComponent<GUITexture>();
		gui.texture = Art(texture);
		gui.pixelInset = inset;
		gui.color = color;
		return gui;
	}

	static AudioSource Audio (GameObject go, string clip) {
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = Sound(clip);
		return source;
	}

	static GameObject Button (string name, Vector3 position, GameObject parent, string texture, GameObject target, string message) {
		GameObject go = Make(name, position, parent);
		// The inset centres a 120 by 60 pixel box on the position. On the 960 by 640 screen, the
		// English button at (0.3, 0.5) is hit for x from 228 to 348 and y from 290 to 350.
		Gui(go, texture, new Rect(-60, -30, 120, 60), new Color(0.5f, 0.5f, 0.5f, 0.5f));
		ClickButton click = go.AddComponent<ClickButton>();
		click.target = target;
		click.message = message;
		click.enTexture = Art(texture + "En");
		go.AddComponent<FitButton>();
		return go;
	}

	static void Option (GameObject go, bool isPlayButton) {
		ChangeOption option = go.AddComponent<ChangeOption>();
		option.isPlayButton = isPlayButton;
		option.activeTexture = Art(go.name + "Active");
		option.idleTexture = Art(go.name + "Idle");
	}

	static void Subtitle () {
		GameObject subtitle = Make("Subtitle", new Vector3(0.5f, 0.1f));
		subtitle.AddComponent<GUIText>().material.color = new Color(1, 1, 1, 0);
		subtitle.AddComponent<Subtitle>();
	}

	static void Language () {
		GameObject selection = new GameObject("LanguageSelection");
		Audio(selection, "click");
		GameObject allgui = new GameObject("allgui");
		// Both language buttons sit under allgui and send their messages to the selection object,
		// which also holds the click sound.
		selection.AddComponent<LanguageSelection>().allgui = allgui;
		Button("English", new Vector3(0.3f, 0.5f), allgui, "english", selection, "SelectEnglish");
		Button("Arabic", new Vector3(0.7f, 0.5f), allgui, "arabic", selection, "SelectArabic");
		new GameObject("Site").AddComponent<GameRunningOnSite>();
	}

	static void Intro () {
		GameObject music = new GameObject("BackgroundMusic");
		AudioSource source = Audio(music, "music");
		source.volume = 0.28f;
		// With playOnAwake set, the first frame plays the clip once the source has started,
		// printing "play music".
		source.playOnAwake = true;
		music.AddComponent<BackgroundMusic>();

		GameObject controller = new GameObject("IntroController");
		// A lookup by the GameController tag finds this object, and the menu buttons send their
		// messages to it.
		controller.tag = "GameController";
		// The Menu sits one screen height below the screen, so its children start off screen. Play
		// at (0.5, 0.45) is at (0.5, -0.55) until the Menu is moved.
		GameObject menu = Make("Menu", new Vector3(0, -1));
		GameObject picture = Make("Picture", new Vector3(0.5f, 0.5f));
		Gui(picture, "introAr1", new Rect(-1, 0, 0, 0), new Color(0.5f, 0.5f, 0.5f, 0));
		PictureTransition transition = picture.AddComponent<PictureTransition>();
		transition.textures = new Texture[] { Art("introAr1"), Art("introAr2"), Art("introAr3") };
		transition.englishTextures = new Texture[] { Art("introEn1"), Art("introEn2") };
		transition.menu = menu;
		picture.AddComponent<FitGUITexture>();

		GameObject logo = Make("Logo", new Vector3(0.5f, 0.75f), menu);
		Gui(logo, "logo", new Rect(-150, -60, 300, 120), Color.white);
		logo.AddComponent<SwitchImageBecauseOfLanguage>().enTexture = Art("logoEn");
		GameObject play = Button("Play", new Vector3(0.5f, 0.45f), menu, "play", controller, "ClickedPlay");
		Option(play, true);
		play.AddComponent<PlayButton>();
		GameObject about = Button("About", new Vector3(0.5f, 0.3f), menu, "about", controller, "AboutClick");
		Option(about, false);
		// The about text and its Back button sit a further 1.5 screen widths to the left of the
		// menu.
		GameObject aboutText = Make("AboutText", new Vector3(-1.5f, 0.55f), menu);
		Gui(aboutText, "aboutText", new Rect(-300, -150, 600, 300), Color.white);
		GameObject back = Button("Back", new Vector3(-1.5f, 0.15f), menu, "back", controller, "AboutBack");
		// With no parent, the sound toggle stays at the top right whatever happens to the menu.
		GameObject sound = Button("Sound", new Vector3(0.9f, 0.9f), null, "audioOn", controller, "AudioOnOff");
		GameObject white = new GameObject("WhitePixel");
		tk2dSprite pixel = white.AddComponent<tk2dSprite>();
		pixel.spriteNames = new string[] { "white" };
		pixel.color = new Color(0, 0, 0, 0);

		IntroScreenController intro = controller.AddComponent<IntroScreenController>();
		intro.whitePixel = white;
		// These fields take the GUITexture that Gui put on each object, which is the first one
		// GetComponent finds.
		intro.playButton = play.guiTexture;
		intro.infoButton = about.guiTexture;
		intro.logo = logo.guiTexture;
		intro.aboutInfo = aboutText.guiTexture;
		intro.backButton = back.guiTexture;
		intro.allGUI = menu;
		intro.clickSound = Sound("click");
		intro.moveSound = Sound("move");
		intro.domSound = Sound("dom");
		intro.audioOn = Art("audioOn");
		intro.audioOff = Art("audioOff");
		intro.audioOnOff = sound;
		new GameObject("StartGame").AddComponent<StartGame>();
	}

	static void Story () {
		Subtitle();
		GameObject story = new GameObject("Story");
		WaitAmountThenMoveToScene wait = story.AddComponent<WaitAmountThenMoveToScene>();
		wait.sceneName = "Level";
		wait.waitTime = 15;
		// Audio returns the new source so it can be handed straight to StartSoundWithPicture.
		// Unlike the music, this source has no playOnAwake.
		story.AddComponent<StartSoundWithPicture>().startSource = Audio(story, "story");
		GameObject camera = Make("StoryCamera", new Vector3(0, 0, -200));
		camera.AddComponent<Camera>();
		camera.AddComponent<ShakyCamera>();
	}

	/// <summary>
	/// A trigger is a 100-unit cube centred on its position. The Father, as the body with a
	/// Rigidbody, is sent OnTriggerEnter once when he comes within 50 units on every axis, so the
	/// checkpoint at (400, 0, 0) is entered for x from 350 to 450 and y and z from -50 to 50.
	/// </summary>
	static GameObject Trigger (string name, string tag, Vector3 position) {
		GameObject go = Make(name, position);
		go.tag = tag;
		go.AddComponent<Collider>().size = new Vector3(100, 100, 100);
		return go;
	}

	static AudioClip[] Sounds (string name) {
		// Three clips are named from one stem, as son1, son2 and son3.
		return new AudioClip[] { Sound(name + "1"), Sound(name + "2"), Sound(name + "3") };
	}

	static void Level () {
		GameObject start = Make("StartPoint", Vector3.zero);
		Trigger("CheckPoint1-a", "CheckPoint", new Vector3(400, 0, 0));
		Make("RespawnPoint3-a", new Vector3(400, 0, 800));
		Trigger("Hazard", "SoundDanger", new Vector3(800, 0, 0)).AddComponent<SoundDangerCollision>();
		Trigger("Finish", "Finish", new Vector3(400, 0, 600));
		GameObject sign = Make("Sign", new Vector3(200, 0, 100));
		sign.AddComponent<tk2dSprite>().spriteNames = new string[] { "ArabicSign1", "Sign1" };
		sign.AddComponent<ChangeSignLanguage>();
		GameObject shawn = Make("shawn", new Vector3(400, 0, 300));
		Audio(shawn, "son1");
		GameObject running = new GameObject("RunningSound");
		Audio(running, "running");
		GameObject fade = Make("Fade", Vector3.zero);
		Gui(fade, "fade", new Rect(), new Color(0, 0, 0, 0));
		fade.AddComponent<AdjustDimentionsGUI>();
		GameObject instructions = Make("Instructions", new Vector3(0.5f, 0.5f));
		Gui(instructions, "instructions", new Rect(-240, -160, 480, 320), new Color(1, 1, 1, 0));
		// The joystick sits at the screen's left edge and the shout control at the right edge.
		GameObject arrowControls = Make("ArrowControls", Vector3.zero);
		Gui(arrowControls, "joystick", new Rect(), new Color(0.5f, 0.5f, 0.5f, 0.15f));
		TouchControl joystick = arrowControls.AddComponent<TouchControl>();
		joystick.right = true;
		GameObject shoutControl = Make("ShoutControl", new Vector3(1, 0));
		Gui(shoutControl, "shout", new Rect(), new Color(0.5f, 0.5f, 0.5f, 0.15f));
		TouchControl shout = shoutControl.AddComponent<TouchControl>();
		shout.shout = true;
		Subtitle();

		GameObject father = Make("Father", Vector3.zero);
		// Turned so that his local y is the world's z.
		father.transform.rotation = new Quaternion(0.7071068f, 0, 0, 0.7071068f);
		father.transform.localScale = new Vector3(1, 1, 200);
		father.AddComponent<tk2dAnimatedSprite>().clipNames = new string[] { "HeroIdleFront", "HeroIdleBack", "HeroIdleSide", "HeroRunFront", "HeroRunBack", "HeroRunSide" };
		// The Father's Rigidbody is the only one this scene adds, so he is the only body tested
		// against the triggers.
		father.AddComponent<Rigidbody>();
		Audio(father, "dad1");
		GameObject arrow = Make("Arrow", Vector3.zero);
		tk2dSprite arrowSprite = arrow.AddComponent<tk2dSprite>();
		arrowSprite.spriteNames = new string[] { "arrow" };
		arrowSprite.color = new Color(1, 1, 1, 0);
		LookAtObjective look = arrow.AddComponent<LookAtObjective>();
		look.target = shawn.transform;
		look.player = father;
		Player player = father.AddComponent<Player>();
		player.deathSound = Sound("death");
		player.fadeEffect = fade;
		player.respawnPoint = start;
		player.shawn = shawn;
		player.direction = arrow;
		player.sonSounds = Sounds("son");
		player.dadSounds = Sounds("dad");
		player.dadSubtitle = new string[] { "Dad: WALEED!", "Dad: WALEED, where are you?", "Dad: Answer me, WALEED!" };
		player.runningSound = running.audio;
		player.instructions = instructions.guiTexture;
		player.shout = shoutControl.guiTexture;
		player.arrowControls = arrowControls;
		player.shoutControl = shoutControl;
		// The controls get the player only after Player is added, so any Awake of theirs, run when
		// they were added, could not yet see it.
		joystick.player = father;
		shout.player = father;

		// The camera starts exactly where SmoothFollow wants it for the Father at the origin,
		// target plus (0, 1000, -10), so it does not ease in on the first frame.
		GameObject camera = Make("MainCamera", new Vector3(0, 1000, -10));
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		SmoothFollow follow = camera.AddComponent<SmoothFollow>();
		follow.target = father.transform;
		follow.distance = 10;
		follow.height = 1000;
		GameObject rainCamera = Make("RainCamera", new Vector3(0, 500, 0));
		rainCamera.AddComponent<Camera>();
		rainCamera.AddComponent<CameraFollow>().follow = father;
		// The rain is 100 below its camera, at (0, 400, 0), and moves with it.
		GameObject rain = Make("Rain", new Vector3(0, -100, 0), rainCamera);
		rain.AddComponent<Renderer>();
		rain.AddComponent<RainScript>();
	}

	// Off screen until EndScript slides it in after 20 seconds.
	static void EndButton (string name, bool isWiki, float y, GameObject fade, string message) {
		GameObject go = Make(name, new Vector3(0, -1));
		// At (0, -1) with an inset of (330, y), the button covers x 330 to 630, and its bottom
		// edge is 640 pixels lower than at screen height 0, for example -340 for the Article
		// button.
		Gui(go, name, new Rect(330, y, 300, 80), new Color(0.5f, 0.5f, 0.5f, 0.5f));
		ClickButton click = go.AddComponent<ClickButton>();
		// The button sends its message to its own object, so the message reaches any component on
		// it that has that method, such as EndScript.
		click.target = go;
		click.message = message;
		EndScript end = go.AddComponent<EndScript>();
		end.isWiki = isWiki;
		end.isActive = !isWiki;
		end.activeTexture = Art(name + "Active");
		end.idleTexture = Art(name + "Idle");
		end.moveSound = Sound("move");
		end.clickSound = Sound("click");
		end.fadeEffect = fade;
	}

	static void AfterStory () {
		GameObject fade = Make("Fade", Vector3.zero);
		// The fade inset covers the whole 960 by 640 screen from its corner and is fully
		// transparent at first.
		Gui(fade, "fade", new Rect(0, 0, 960, 640), new Color(0, 0, 0, 0));
		EndButton("Article", true, 300, fade, "OpenWiki");
		EndButton("Replay", false, 180, fade, "Replay");
		GameObject black = new GameObject("Black");
		tk2dSprite sprite = black.AddComponent<tk2dSprite>();
		sprite.spriteNames = new string[] { "black" };
		sprite.color = Color.black;
		black.AddComponent<FadeOut>();
	}
}
