using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new world, as the program does, and drives it with the host's commands.
public class GameTest {
	public GameTest () {
		Engine.Reset();
		Scenes.Register();
		LanguageSelection.LANGUAGE = "en";
		IntroScreenController.isPlay = true;
		IntroScreenController.lockController = true;
		IntroScreenController.lockController2 = false;
		Player.keyboardIsUsed = false;
		TouchControl.isMoving = false;
	}

	protected static void Do (params string[] commands) {
		foreach (string command in commands) Program.Command(command);
	}

	// The printed lines, without the game time.
	protected static string[] Printed () {
		return Engine.log.Select(line => line.Substring(line.IndexOf(' ') + 1)).ToArray();
	}

	protected static GameObject Find (string name) {
		return GameObject.Find(name);
	}

	protected static string TextureOf (string name) {
		return Find(name).guiTexture.texture.name;
	}
}
