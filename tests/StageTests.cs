/*
 * Tests for timed spawners and switches, stage marks, the free portal, the hat, menu buttons,
 * scenes that move on by themselves and the game-over buttons. Scene changes are read from
 * Application.loadedLevelName after a frame. Saved checks that both save files landed in the
 * current Scene.Folder.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StageTests
{
	/// <summary>
	/// True only when levelInfo.dat and playerInfo.dat are both in this test's save folder.
	/// </summary>
	static bool Saved()
	{
		return File.Exists(Path.Combine(Scene.Folder, "levelInfo.dat")) && File.Exists(Path.Combine(Scene.Folder, "playerInfo.dat"));
	}

	[Fact]
	public void OnTimeSpawnsItsEnemiesInItsBoxUnderTheirParentOnce()
	{
		Scene.New();
		// Named as the parent that isMiddle clones are expected under.
		GameObject middle = new GameObject("2 - Middleground");
		GameObject prefab = Host.Prefab(new GameObject("bee"));
		prefab.AddComponent<HealthScript>();
		// 2.5 enemies give three bees, and each bee carries hasStar.
		OnTime spawn = Scene.Add<OnTime>("spawn", o => { o.enemyPrefab = prefab; o.startTime = 1; o.numEnemies = 2.5f; o.isMiddle = o.hasStar = true; });
		// The parent "none" leaves the ant at the root.
		OnTime loose = Scene.Add<OnTime>("loose", o => { o.enemyPrefab = Scene.Prefab<HealthScript>("ant"); o.startTime = 1; o.numEnemies = 1; o.parent = "none"; });
		// Nothing exists at 0.95 s. By 1.95 s both spawners are done and switched off.
		Host.Run(0.95f);
		Assert.Empty(middle.GetComponentsInChildren<HealthScript>());
		Host.Run(1);
		HealthScript[] bees = middle.GetComponentsInChildren<HealthScript>();
		Assert.Equal(3, bees.Length);
		// Every bee lands in the box from x 19 to 30, with y up to 5.5.
		Assert.All(bees, b => Assert.True(b.hasStar && b.transform.position.x >= 19 && b.transform.position.x <= 30 && b.transform.position.y <= 5.5f));
		Assert.False(spawn.enabled || loose.enabled);
		Assert.Null(GameObject.Find("ant(Clone)").transform.parent);
	}

	[Fact]
	public void OnTimeMummySpawnsEachSlotOnceAfterItsTimeInItsBox()
	{
		Scene.New();
		GameObject back = new GameObject("1 - Backgrounds Elements");
		OnTimeMummy spawn = Scene.Add<OnTimeMummy>("spawn", o =>
		{
			o.enemyPrefab1 = Scene.Prefab<HealthScript>("one");
			o.enemyPrefab6 = Scene.Prefab<HealthScript>("six");
			// Slot 3 gets a time but no prefab, and the counts show it adds nothing. Slot 6's box
			// is the single point (3, 4).
			o.startTime1 = 1; o.startTime6 = 2; o.startTime3 = 0;
			o.xMin6 = o.xMax6 = 3; o.yMin6 = o.yMax6 = 4;
		});
		// One clone at 1.5 s, two at 2.5 s and still two at 3.5 s, so each slot spawns once.
		Host.Run(1.5f);
		Assert.Single(back.GetComponentsInChildren<HealthScript>());
		Host.Run(1);
		Assert.Equal(2, back.GetComponentsInChildren<HealthScript>().Length);
		Assert.Equal(new Vector3(3, 4, 0), GameObject.Find("six(Clone)").transform.position);
		Host.Run(1);
		Assert.Equal(2, back.GetComponentsInChildren<HealthScript>().Length);
	}

	[Fact]
	public void OnTimeActiveAndOnTimeWaitSwitchOnAfterTheirTime()
	{
		Scene.New();
		MoveScript move = new GameObject("enemy").AddComponent<MoveScript>();
		move.enabled = false;
		// Scene.Chat leaves the EndChat switched off, so its enabled state shows what OnTimeWait
		// did.
		EndChat chat = Scene.Chat("chat");
		Scene.Add<OnTimeActive>("a", o => { o.enemy = move; o.startTime = 1; });
		Scene.Add<OnTimeWait>("w", o => { o.endchat = chat; o.startTime = 2; });
		Host.Run(1.1f);
		Assert.True(move.enabled);
		Assert.False(chat.enabled);
		Host.Run(1);
		Assert.True(chat.enabled);
	}

	[Fact]
	public void ActiveShowsItsTargetAndAStageMarkUnlocksForThePlayerOnly()
	{
		Scene.New();
		GameObject target = Scene.Hidden("target");
		Scene.Add<Active>("active", a => a.toActive = target);
		ActiveStage[] marks = new ActiveStage[2];
		for (int i = 0; i < 2; i++)
		{
			marks[i] = new GameObject("mark").AddComponent<ActiveStage>();
			// Stage 4 sits on the player at x 0, and stage 5 on a rock at x 4.
			marks[i].stage = 4 + i;
			marks[i].gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
			marks[i].transform.position = new Vector3(4 * i, 0, 0);
		}
		Scene.Player();
		new GameObject("rock").AddComponent<BoxCollider2D>().transform.position = new Vector3(4, 0, 0);
		Host.Frame();
		Assert.True(target.activeSelf);
		// Both marks are gone after the frame, but only the one the player touched sets its level
		// to 1.
		Assert.False(marks[0] || marks[1]);
		Assert.Equal(new[] { 1, 0 }, new[] { GameControl.gControl.levels[4], GameControl.gControl.levels[5] });
	}

	[Fact]
	public void FreePortalSavesAndCongratulatesThePlayer()
	{
		Scene.New();
		new GameObject("portal").AddComponent<FreePortal>().gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
		// A non-player collider on the portal, which must not load anything.
		new GameObject("rock").AddComponent<BoxCollider2D>();
		Host.Frame();
		Assert.Equal("", Application.loadedLevelName);
		// Only once the player arrives does the portal save and load Free_congratulations.
		Scene.Player();
		Host.Frame();
		Assert.True(Saved());
		Assert.Equal("Free_congratulations", Application.loadedLevelName);
	}

	[Fact]
	public void TheHatJoinsItsStageAndGoesAfterTenSeconds()
	{
		Scene.New();
		GameObject stage = new GameObject("3 - Foreground");
		GameObject hat = new GameObject("hat");
		hat.AddComponent<hatScript>();
		// Under "3 - Foreground" by 9.9 s, and destroyed by 10.1 s.
		Host.Run(9.9f);
		Assert.Same(stage.transform, hat.transform.parent);
		Host.Run(0.2f);
		Assert.False(hat);
	}

	[Fact]
	public void MenuButtonsShowHideLoadAndKeepTheStats()
	{
		Scene.New();
		LoadLevel load = new GameObject("load").AddComponent<LoadLevel>();
		load.Load("Menu");
		load.Quit();
		Host.Frame();
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(Host.QuitCalled);
		GameObject a = new GameObject("a"), b = new GameObject("b"), c = new GameObject("c");
		// box is a and box2 is b, and all three objects start active.
		ActiveDeactiveScript boxes = Scene.Add<ActiveDeactiveScript>("boxes", s => { s.box = a; s.box2 = b; });
		boxes.Deactive();
		boxes.Deactive(c);
		Assert.False(a.activeSelf || c.activeSelf);
		boxes.Active(c);
		boxes.ActiveDeactive();
		Assert.True(a.activeSelf && c.activeSelf && !b.activeSelf);
		boxes.Active();
		boxes.ActiveDeactive(c);
		boxes.ActiveDeactive2(b, a);
		Assert.True(b.activeSelf && !a.activeSelf && !c.activeSelf);
		Host.Frame();
		PlayerControl.pControl.attack = 3;
		// LoadSave writes attack 3, and LoadLoad reads it back over the 0 set in between.
		boxes.LoadSave("options");
		PlayerControl.pControl.attack = 0;
		boxes.LoadLoad("stage");
		Assert.Equal(3, PlayerControl.pControl.attack);
		boxes.Load("Menu");
		Host.Frame();
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ScenesMoveOnByThemselves()
	{
		Scene.New();
		new GameObject("splash").AddComponent<FreeSplash>();
		// Still on no named scene at 2.5 s, and on Free_options by 2.6 s.
		Host.Run(2.5f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.1f);
		Assert.Equal("Free_options", Application.loadedLevelName);
		GameControl.gControl.currentStageName = "desert";
		new GameObject("t").AddComponent<tutorial>();
		// tutorial loads whatever currentStageName holds.
		Host.Frame();
		Assert.Equal("desert", Application.loadedLevelName);
		new GameObject("i").AddComponent<bossIntro2>();
		Host.Frame();
		new GameObject("i").AddComponent<bossIntro2Free>();
		Host.Frame();
		// bossIntro2 followed by bossIntro2Free ends on Free_Menu, with levels[0] at 2.
		Assert.Equal("Free_Menu", Application.loadedLevelName);
		Assert.Equal(2, GameControl.gControl.levels[0]);
		GameObject smoke = Scene.Prefab<ParticleSystem>("smoke");
		GameObject dracolina = new GameObject("dracolina");
		dracolina.transform.position = new Vector3(3, 2, 0);
		GameObject chat = Scene.Hidden("chat");
		Scene.Add<bossIntro1>("intro", s => { s.Dracolina = dracolina; s.smokeEffect = smoke.GetComponent<ParticleSystem>(); s.chat2 = chat; });
		Host.Frame();
		Assert.False(dracolina.activeSelf);
		Assert.True(chat.activeSelf);
		// The smoke clone sits at Dracolina's x and y, with z -1.
		Assert.Equal(new Vector3(3, 2, -1), GameObject.Find("smoke(Clone)").transform.position);
		GameObject text = Scene.Hidden("text");
		Scene.Add<bossOutro>("outro", s => { s.heartEffect = Scene.Prefab<ParticleSystem>("heart").GetComponent<ParticleSystem>(); s.text = text; });
		// The heart is out by 2.9 s and the text is shown by 3.1 s. Free_Menu still holds at 10.9
		// s, and Menu is loaded by 11.1 s.
		Host.Run(2.9f);
		Assert.NotNull(GameObject.Find("heart(Clone)"));
		Assert.False(text.activeSelf);
		Host.Run(0.2f);
		Assert.True(text.activeSelf);
		Host.Run(7.8f);
		Assert.Equal("Free_Menu", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(180, "desert")]
	[InlineData(360, "Menu")]
	[InlineData(540, "gameOver")]
	public void GameOverButtonsSaveAndRetryLeaveOrQuit(float y, string level)
	{
		Scene.New();
		// Starts from the gameOver scene, which the y 540 click is expected to stay on.
		Application.LoadLevel("gameOver");
		Host.Frame();
		GameControl.gControl.currentStageName = "desert";
		GameObject buttons = new GameObject("buttons");
		buttons.AddComponent<GameOverScript>();
		Host.Frame();
		Assert.True(buttons != null);
		// Clicks at x 640: y 180 retries the current stage, 360 goes to Menu and 540 quits. All
		// three are expected to save.
		Host.Click(640, y);
		Host.Frame();
		Assert.True(Saved());
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(y == 540, Host.QuitCalled);
	}
}
