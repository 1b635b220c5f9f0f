/*
 * Exercises the player flight scripts, the pause and end-of-run flow, and the touch controls
 * through axes, buttons, keys and touches simulated by Host. Movement is read after Host.Run, so
 * speeds show up as distance per second. Pause and death paths are judged by Time.timeScale,
 * GameControl.gControl flags, the level name loaded and the two save files in Scene.Folder.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class FlightTests
{
	[Fact]
	public void AxesMoveThePlayerInsideTheViewAboveTheLowestFifth()
	{
		Scene.New();
		GameObject player = Scene.Player();
		Host.Axis("Horizontal", 1);
		// Horizontal at 1 for half a second gives x 5, which is 10 units per second.
		Host.Run(0.5f);
		Assert.Equal(5, player.transform.position.x, 1);
		// After two more seconds the player has stopped at x 8.89 and y -3, the limits named in
		// the test.
		Host.Axis("Vertical", -1);
		Host.Run(2);
		Assert.Equal(8.89f, player.transform.position.x, 1);
		Assert.Equal(-3, player.transform.position.y, 2);
	}

	[Fact]
	public void APressFiresEveryWeaponOnceAndHoldingDoesNotFireAgain()
	{
		Scene.New();
		GameObject player = Scene.Player();
		// A weapon on a child object must fire too, so the player reaches weapons below its root.
		WeaponScript[] weapons = { Scene.Weapon(player), Scene.Weapon(Scene.Child(player, "wing")) };
		// A Fire2 press clears CanAttack on both weapons. After a second of holding both can
		// attack again, so holding does not fire again. A fresh Fire1 press fires both once more.
		Host.Button("Fire2", true);
		Host.Frame();
		Assert.All(weapons, w => Assert.False(w.CanAttack));
		Host.Run(1);
		Assert.All(weapons, w => Assert.True(w.CanAttack));
		Host.Button("Fire2", false);
		Host.Button("Fire1", true);
		Host.Frame();
		Assert.All(weapons, w => Assert.False(w.CanAttack));
	}

	[Fact]
	public void HoldingFireThreeSecondsBringsTheSpecialOnce()
	{
		Scene.New();
		PlayerScript flight = Scene.Player().GetComponent<PlayerScript>();
		flight.backgroundSuper = Host.Prefab(new GameObject("background"));
		flight.playerSuper = Host.Prefab(new GameObject("super"));
		// The first 2.9 s hold is released, so the second hold's count must start over; otherwise
		// 5.8 s in total would already have brought the special.
		Host.Button("Fire1", true);
		Host.Run(2.9f);
		Host.Button("Fire1", false);
		Host.Frame();
		Host.Button("Fire1", true);
		Host.Run(2.9f);
		// At 2.9 s into the second hold nothing has spawned. At 3.1 s both clones stand at fixed
		// positions, and 2.5 s later both are gone.
		Assert.Null(GameObject.Find("super(Clone)"));
		Host.Run(0.2f);
		Assert.Equal(new Vector3(5.78f, -0.25f, 0), GameObject.Find("background(Clone)").transform.position);
		Assert.Equal(new Vector3(13.4f, 0, 0), GameObject.Find("super(Clone)").transform.position);
		Host.Run(2.5f);
		Assert.Null(GameObject.Find("background(Clone)"));
		Assert.Null(GameObject.Find("super(Clone)"));
		// A new four-second hold after release brings no second special.
		Host.Button("Fire1", false);
		Host.Frame();
		Host.Button("Fire1", true);
		Host.Run(4);
		Assert.Null(GameObject.Find("super(Clone)"));
	}

	[Fact]
	public void EscapePausesInPlayerScriptPlayerScriptFreeAndPauseObject()
	{
		// The same checks run for PlayerScript, PlayerScriptFree and PauseObject; PauseObject
		// listens for Joystick1Button7 rather than Escape.
		for (int kind = 0; kind < 3; kind++)
		{
			Scene.New();
			GameObject box = Scene.Hidden("box");
			if (kind == 0) Scene.Player().GetComponent<PlayerScript>().pauseBox = box;
			if (kind == 1) Scene.Player(0, 0, true).GetComponent<PlayerScriptFree>().pauseBox = box;
			if (kind == 2) Scene.Add<PauseObject>("pause", o => o.pauseBox = box);
			Host.Key(kind == 2 ? KeyCode.Joystick1Button7 : KeyCode.Escape, true);
			Host.Frame();
			Assert.Equal(0, Time.timeScale);
			Assert.True(GameControl.gControl.isPaused);
			Assert.True(box.activeSelf);
		}
	}

	/// <summary>
	/// resume and menu are first called while not paused: the box stays shown and no level is
	/// loaded, so both buttons act only while paused.
	/// </summary>
	static void PauseMenu(System.Action resume, System.Action menu, GameObject box, string level)
	{
		GameControl.gControl.isSurvivalMode = true;
		resume();
		menu();
		Host.Frame();
		Assert.True(box.activeSelf);
		Assert.Equal("", Application.loadedLevelName);
		// Once paused, resume hides the box, restores timeScale 1 and clears isPaused. Paused
		// again, menu loads the given level, ends survival mode and writes both save files.
		GameControl.gControl.isPaused = true;
		Time.timeScale = 0;
		resume();
		Assert.False(box.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.False(GameControl.gControl.isPaused);
		GameControl.gControl.isPaused = true;
		menu();
		Host.Frame();
		Assert.Equal(level, Application.loadedLevelName);
		Assert.False(GameControl.gControl.isSurvivalMode);
		Assert.True(File.Exists(Path.Combine(Scene.Folder, "levelInfo.dat")) && File.Exists(Path.Combine(Scene.Folder, "playerInfo.dat")));
	}

	[Fact]
	public void PauseButtonsResumeOrLeaveOnlyWhilePaused()
	{
		Scene.New();
		GameObject box = new GameObject("box");
		PauseScript pause = Scene.Add<PauseScript>("buttons", p => p.pauseBox = box);
		// PauseScript leads to "options" and PauseFree to "Free_options", and Quit is checked
		// through Host.QuitCalled.
		PauseMenu(pause.Resume, pause.Menu, box, "options");
		pause.Quit();
		Assert.True(Host.QuitCalled);
		Scene.New();
		box = new GameObject("box");
		PauseFree free = Scene.Add<PauseFree>("buttons", p => p.pauseBox = box);
		PauseMenu(free.Resume, free.Menu, box, "Free_options");
	}

	/// <summary>
	/// Kills the chosen player after one frame and returns the level loaded in response; each end
	/// of run also writes both save files and clears survival mode.
	/// </summary>
	static string EndOfRun(bool free, bool survival, float points, float record)
	{
		Scene.New();
		HealthScript health = Scene.Player(0, 0, free).GetComponent<HealthScript>();
		GameControl.gControl.isSurvivalMode = survival;
		GameControl.gControl.tempPoints = points;
		GameControl.gControl.recordSurvivalPoints = record;
		Host.Frame();
		health.ApplyDamage(100);
		Host.Frame();
		Assert.True(File.Exists(Path.Combine(Scene.Folder, "levelInfo.dat")) && File.Exists(Path.Combine(Scene.Folder, "playerInfo.dat")));
		Assert.False(GameControl.gControl.isSurvivalMode);
		return Application.loadedLevelName;
	}

	[Fact]
	public void DeathSavesAndLoadsGameOver()
	{
		// A normal death loads gameOver and counts one death, and the free player's death loads
		// Free_gameOver.
		Assert.Equal("gameOver", EndOfRun(false, false, 0, 0));
		Assert.Equal(1, PlayerControl.pControl.deathNumber);
		Assert.Equal("Free_gameOver", EndOfRun(true, false, 0, 0));
	}

	[Fact]
	public void ASurvivalRunEndsOnANewRecordOnlyAboveTheRecord()
	{
		// 50 over a record of 40 loads NewRecordSurvival and raises the record to 50. 50 against
		// 50 and 30 against 50 both load RecordSurvival and keep the record, so a tie is not a new
		// record.
		Assert.Equal("NewRecordSurvival", EndOfRun(false, true, 50, 40));
		Assert.Equal(50, GameControl.gControl.recordSurvivalPoints);
		Assert.Equal("RecordSurvival", EndOfRun(true, true, 50, 50));
		Assert.Equal("RecordSurvival", EndOfRun(false, true, 30, 50));
		Assert.Equal(50, GameControl.gControl.recordSurvivalPoints);
	}

	// The "Center" marker of the touch joystick, in screen pixels as a UI element's position is.
	static ButtonMyScript Joystick()
	{
		GameObject center = new GameObject("center");
		center.tag = "Center";
		center.transform.position = new Vector3(600, 200, 0);
		ButtonMyScript stick = new GameObject("stick").AddComponent<ButtonMyScript>();
		// pressed(null) marks the stick as held, so touches steer from the start.
		stick.pressed(null);
		return stick;
	}

	[Fact]
	public void TheTouchJoystickSteersFromTheCenterWhileHeld()
	{
		Scene.New();
		GameObject player = Scene.Player();
		ButtonMyScript stick = Joystick();
		// A touch 100 pixels right of the centre at x 600 takes the player to x 5.5 in one second,
		// and after notpressed the player stays there.
		Host.Touch(new Vector2(700, 200));
		Host.Run(1);
		Assert.Equal(5.5f, player.transform.position.x, 1);
		stick.notpressed(null);
		Host.Run(1);
		Assert.Equal(5.5f, player.transform.position.x, 1);
	}

	/// <summary>
	/// Touches 150 and 300 pixels left of the centre give -6.5 and -7.5 after one second, against
	/// -5.5 for 100 pixels, so speed grows with distance.
	/// </summary>
	[Theory]
	[InlineData(450, -6.5f)]
	[InlineData(300, -7.5f)]
	public void TheJoystickIsFasterFurtherFromTheCenter(float x, float moved)
	{
		Scene.New();
		GameObject player = Scene.Player();
		Joystick();
		Host.Touch(new Vector2(x, 200));
		Host.Run(1);
		Assert.Equal(moved, player.transform.position.x, 1);
	}

	[Fact]
	public void TheJoystickTakesTheLeftmostTouch()
	{
		Scene.New();
		GameObject player = Scene.Player();
		Joystick();
		// Of touches at x 500, 900 and 700, only the one at 500 counts, giving the same -5.5 as a
		// lone touch 100 pixels left.
		Host.Touch(new Vector2(500, 200), new Vector2(900, 200), new Vector2(700, 200));
		Host.Run(1);
		Assert.Equal(-5.5f, player.transform.position.x, 1);
	}

	[Fact]
	public void TheHalfScreenPadFollowsTheDragAndKeepsItsDirection()
	{
		Scene.New();
		GameObject player = Scene.Player(-5, -2);
		GamePadHalfScreen pad = new GameObject("pad").AddComponent<GamePadHalfScreen>();
		// The first touch is where the drag starts, and dragging 72 pixels right sets _direction
		// to (1, 0).
		pad.pressed(null);
		Host.Touch(new Vector2(640, 360));
		Host.Frame();
		Host.Touch(new Vector2(712, 360));
		Host.Frame();
		Assert.Equal(new Vector2(1, 0), pad._direction);
		float x = player.transform.position.x;
		// A further drag moves the player 8/60 in that frame. With no touch it keeps going, 5
		// units in half a second, and after notpressed it stops.
		Host.Touch(new Vector2(837, 360));
		Host.Frame();
		Assert.Equal(x + 8 / 60f, player.transform.position.x, 3);
		Host.Touch();
		Host.Run(0.5f);
		Assert.Equal(x + 8 / 60f + 5, player.transform.position.x, 2);
		pad.notpressed(null);
		Host.Run(0.5f);
		Assert.Equal(x + 8 / 60f + 5, player.transform.position.x, 2);
	}

	[Fact]
	public void TestPlayerButtonsMoveItAndJumpOnceAPress()
	{
		Scene.New();
		GameObject player = new GameObject("Player");
		player.AddComponent<PlayerScriptTest>();
		Rigidbody2D body = player.AddComponent<Rigidbody2D>();
		body.gravityScale = 0;
		ButtonMyScriptTest buttons = new GameObject("buttons").AddComponent<ButtonMyScriptTest>();
		Host.Frame();
		// Right for 1 s and left for 0.25 s give x 10 - 2.5 = 7.5, and up for 0.5 s and down for
		// 0.25 s give y 5 - 2.5 = 2.5. So each button moves 10 units per second, and nothing moves
		// after release.
		buttons.pressedRight(null);
		Host.Run(1);
		buttons.notpressedRight(null);
		buttons.pressedUp(null);
		Host.Run(0.5f);
		buttons.notpressedUp(null);
		buttons.pressedLeft(null);
		Host.Run(0.25f);
		buttons.notpressedLeft(null);
		buttons.pressedDown(null);
		Host.Run(0.25f);
		buttons.notpressedDown(null);
		Host.Run(0.5f);
		Assert.Equal(7.5f, player.transform.position.x, 2);
		Assert.Equal(2.5f, player.transform.position.y, 2);
		body.gravityScale = 1;
		// With gravity back on, one jump press gives an upward speed of 10, which gravity at 9.81
		// reduces over 0.5 s.
		buttons.pressedJump(null);
		Host.Run(0.5f);
		Assert.Equal(10 - 9.81f * 0.5f, body.velocity.y, 1);
	}
}
