/*
 * Runs enemy scripts against a player made by Scene.Player and checks movement, facing, Animator
 * and Animation states, weapons, and what happens on death. Foe places an enemy on the x axis with
 * a HealthScript from Scene.Health, and each kill in these tests goes through ApplyDamage(100).
 * Some tests also wire an EndChat and an Active appler that the enemy's death must switch on.
 * Destruction is checked with Unity's bool conversion on a GameObject, which turns false once the
 * object is destroyed.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
	/// <summary>
	/// hp_max defaults to 100, which matches the ApplyDamage(100) that the tests expect to be
	/// fatal.
	/// </summary>
	static GameObject Foe(string name, float x, float hp_max = 100)
	{
		GameObject foe = new GameObject(name);
		foe.transform.position = new Vector3(x, 0, 0);
		Scene.Health(foe, hp_max);
		return foe;
	}

	/// <summary>
	/// Puts the Animator on a child named "body". Warrior, Archer and Zombie are not handed it, so
	/// they have to find it below their root.
	/// </summary>
	static Animator Animator(GameObject parent) { return Scene.Child(parent, "body").AddComponent<Animator>(); }

	[Fact]
	public void HanaChasesAttacksStopsTheStageAndEndsWithTheChat()
	{
		Scene.New();
		GameObject player = Scene.Player(-8, 0);
		EndChat chat = Scene.Chat("japan", "bossDragonJapan");
		Active appler = Scene.Appler();
		GameObject hana = Foe("hana", 0);
		Animation anim = hana.AddComponent<Animation>();
		hana.AddComponent<Hana>();
		// Starting at x 0 with the player at x -8, Hana runs to x -2.25 in half a second, which is
		// 4.5 units per second.
		Host.Run(0.5f);
		Assert.True(anim.IsPlaying("Move_Run"));
		Assert.Equal(-2.25f, hana.transform.position.x, 2);
		// One second later it has stopped near x -3 and plays the attack clip instead of running.
		Host.Run(1);
		Assert.True(anim.IsPlaying("Attack_03_copy"));
		Assert.Equal(-3, hana.transform.position.x, 0);
		// Raising the player five units makes Hana switch to Skill_04_copy on the next frame.
		player.transform.position = new Vector3(-8, 5, 0);
		Host.Frame();
		Assert.True(anim.IsPlaying("Skill_04_copy"));
		// With the player now at x 8, Hana turns to localScale.x -1, ends near x 1.5 and sets
		// GameControl.gControl.stop to 1, which is back at 0 within 3.6 more seconds.
		player.transform.position = new Vector3(8, 0, 0);
		Host.Run(1);
		Assert.Equal(-1, hana.transform.localScale.x);
		Assert.Equal(1.5f, hana.transform.position.x, 0);
		Assert.Equal(1, GameControl.gControl.stop);
		Host.Run(3.6f);
		Assert.Equal(0, GameControl.gControl.stop);
		// Death starts the Die clip and enables both the chat and the appler in the same frame;
		// two seconds later Hana is destroyed.
		hana.GetComponent<HealthScript>().ApplyDamage(100);
		Host.Frame();
		Assert.True(anim.IsPlaying("Die") && chat.enabled && appler.enabled);
		Host.Run(2);
		Assert.False(hana);
	}

	[Fact]
	public void MrBonesWalksInAttacksOnceWalksOnAndEndsWithTheChat()
	{
		Scene.New();
		GameObject player = Scene.Player(-8, 0);
		EndChat chat = Scene.Chat("chat", "boss");
		Active appler = Scene.Appler();
		GameObject bones = Foe("bones", 4);
		MrBones script = bones.AddComponent<MrBones>();
		// MrBones is handed its health and four Animators directly, one per body part.
		script.health = bones.GetComponent<HealthScript>();
		script.animBody = Animator(bones); script.animHand = Animator(bones);
		script.animLegLeft = Animator(bones); script.animLegRight = Animator(bones);
		// From x 4 it walks 3 units in the first second, with the left leg's Run set.
		Host.Run(1);
		Assert.Equal(1, bones.transform.position.x, 1);
		Assert.True(script.animLegLeft.GetBool("Run"));
		// By two seconds it is near x 0, attacks with the hand and raises the body, and the right
		// leg has stopped running.
		Host.Run(1);
		Assert.Equal(0, bones.transform.position.x, 0);
		Assert.True(script.animHand.GetBool("Attack") && script.animBody.GetBool("BodyUp"));
		Assert.False(script.animLegRight.GetBool("Run"));
		// With the player moved behind it to x 8.5, it turns within 0.1 s (right.x becomes -1),
		// drops the attack, lowers the body and walks on to x 0.25.
		player.transform.position = new Vector3(8.5f, 0, 0);
		Host.Run(0.1f);
		Assert.Equal(-1, bones.transform.right.x, 3);
		Assert.Equal(0.25f, bones.transform.position.x, 2);
		Assert.False(script.animHand.GetBool("Attack"));
		Assert.True(script.animBody.GetBool("BodyDown") && script.animLegLeft.GetBool("Run"));
		// Death enables the chat and the appler on the next frame.
		script.health.ApplyDamage(100);
		Host.Frame();
		Assert.True(chat.enabled && appler.enabled);
	}

	[Fact]
	public void TheWarriorRunsToThePlayerAttacksAndDies()
	{
		Scene.New();
		Scene.Player(-5, 0);
		EndChat chat = Scene.Chat("WaitWithChat");
		GameObject warrior = Foe("warrior", 5);
		Animator anim = Animator(warrior);
		// direction points away from the player at x -5, yet after one second the warrior is near
		// x 2, so it moves toward the player.
		warrior.AddComponent<Warrior>().direction = new Vector2(1, 0);
		Host.Run(1);
		// Unlike Hana, the warrior leaves GameControl.gControl.stop at 0.
		Assert.Equal(0, GameControl.gControl.stop);
		Assert.Equal(2, warrior.transform.position.x, 1);
		Assert.True(anim.GetBool("Run"));
		// Half a second later it has switched from Run to Attack1.
		Host.Run(0.5f);
		Assert.True(anim.GetBool("Attack1"));
		Assert.False(anim.GetBool("Run"));
		// Death sets Dead and enables the chat, and two seconds later the warrior is destroyed.
		warrior.GetComponent<HealthScript>().ApplyDamage(100);
		Host.Frame();
		Assert.True(anim.GetBool("Dead") && chat.enabled);
		Host.Run(2);
		Assert.False(warrior);
	}

	[Fact]
	public void ArcherZombieAndBearFaceTheirAttacksAndDie()
	{
		Scene.New();
		GameObject player = Scene.Player(-5, 0);
		// All three foes stand at x 0 with the player at x -5, so they start with the player on
		// the same side.
		GameObject archer = Foe("archer", 0);
		Animator archerAnim = Animator(archer);
		GameObject arrow = Scene.Child(archer, "arrow");
		archer.AddComponent<Archer>().arrow = arrow;
		GameObject zombie = Foe("zombie", 0);
		Animator zombieAnim = Animator(zombie);
		zombie.AddComponent<Zombie>();
		GameObject bear = Foe("bear", 0);
		Bear bearScript = bear.AddComponent<Bear>();
		// The bear is handed its Animation, two weapons and a MoveScript with zero speed, so its
		// state shows only in clips, weapon flags and MoveScript.enabled.
		bearScript.anim = bear.AddComponent<Animation>();
		bearScript.weapon1 = Scene.Weapon(bear); bearScript.weapon2 = Scene.Weapon(bear);
		bear.AddComponent<MoveScript>().speed = new Vector2(0, 0);
		// At 1.4 s the zombie attacks while the bear has its weapons off and no clip playing. By
		// 1.6 s the bear plays attackUpCopy with both weapons on and MoveScript off.
		Host.Run(1.4f);
		Assert.True(zombieAnim.GetBool("Attack"));
		Assert.False(bearScript.weapon1.enabled || bearScript.anim.isPlaying);
		Host.Run(0.2f);
		Assert.True(bearScript.anim.IsPlaying("attackUpCopy") && bearScript.weapon1.enabled && bearScript.weapon2.enabled);
		Assert.False(bear.GetComponent<MoveScript>().enabled);
		// Moving the player to the other side flips the archer and its arrow to localScale.x -1 in
		// one frame, ends the zombie's attack, and puts the bear back to walk with MoveScript on.
		player.transform.position = new Vector3(5, 0, 0);
		Host.Frame();
		Assert.Equal(-1, archer.transform.localScale.x);
		Assert.Equal(-1, arrow.transform.localScale.x);
		Assert.False(zombieAnim.GetBool("Attack"));
		Assert.True(bearScript.anim.IsPlaying("walk") && bear.GetComponent<MoveScript>().enabled);
		// Bringing the player back flips the archer again, and within 0.1 s the bear's first
		// weapon is off.
		player.transform.position = new Vector3(-5, 0, 0);
		Host.Run(0.1f);
		Assert.Equal(1, archer.transform.localScale.x);
		Assert.False(bearScript.weapon1.enabled);
		// On death the archer and zombie set Dead and are gone within two seconds, while the bear
		// plays death with MoveScript off and keeps its object.
		foreach (GameObject foe in new[] { archer, zombie, bear }) foe.GetComponent<HealthScript>().ApplyDamage(100);
		Host.Frame();
		Assert.True(archerAnim.GetBool("Dead") && zombieAnim.GetBool("Dead") && bearScript.anim.IsPlaying("death"));
		Assert.False(bear.GetComponent<MoveScript>().enabled);
		Host.Run(2);
		Assert.False(archer || zombie);
		Assert.True(bear);
	}

	[Fact]
	public void DeathEffectsPlayFallStopAndSmoke()
	{
		Scene.New();
		GameObject bison = Foe("bison", 0), piranha = Foe("piranha", 0), butter = Foe("butter", 0);
		GameObject fox = Foe("fox", 0), still = Foe("still", 0), f16 = Foe("f16", 0);
		// Five of the foes get an Animation, while the F16 works with smoke and engine objects
		// instead.
		Animation[] anims = { bison.AddComponent<Animation>(), piranha.AddComponent<Animation>(), butter.AddComponent<Animation>(), fox.AddComponent<Animation>(), still.AddComponent<Animation>() };
		bison.AddComponent<Bison>().anim = anims[0];
		piranha.AddComponent<Piranha>().anim = anims[1];
		butter.AddComponent<ButterDead>().anim = anims[2];
		Fox foxScript = fox.AddComponent<Fox>();
		foxScript.anim = anims[3];
		foxScript.fox = Scene.Child(fox, "body");
		Rigidbody2D body = foxScript.fox.AddComponent<Rigidbody2D>();
		// Gravity starts at 0, so a change to 1 on death shows that the fox body is let fall.
		body.gravityScale = 0;
		still.AddComponent<stopAnimOnDeadth>().anim = anims[4];
		// The still foe's clip is started by hand so that its stop on death can be seen.
		anims[4].Play("fly");
		F16 plane = f16.AddComponent<F16>();
		plane.smoke = Scene.Hidden("smoke");
		plane.engine = new GameObject("engine");
		plane.engine2 = new GameObject("engine2");
		// Before any damage the clip runs, the engine is on and the smoke is hidden.
		Host.Frame();
		Assert.True(anims[4].isPlaying && plane.engine.activeSelf && !plane.smoke.activeSelf);
		foreach (GameObject foe in new[] { bison, piranha, butter, fox, still, f16 }) foe.GetComponent<HealthScript>().ApplyDamage(100);
		Host.Frame();
		// The fox plays deathCopy and the bison, piranha and butter play death; the smoke comes on
		// and both engines go off.
		Assert.True(anims[0].IsPlaying("death") && anims[1].IsPlaying("death") && anims[2].IsPlaying("death") && anims[3].IsPlaying("deathCopy"));
		Assert.Equal(1, body.gravityScale);
		Assert.False(anims[4].isPlaying);
		Assert.True(plane.smoke.activeSelf);
		Assert.False(plane.engine.activeSelf || plane.engine2.activeSelf);
	}

	[Fact]
	public void TheTzarLeavesThePlaneUnderTheForegroundAtTen()
	{
		Scene.New();
		GameObject front = new GameObject("3 - Foreground");
		GameObject plane = new GameObject("plane");
		// At speed 5, a two-unit change from x 12 to x 10 takes 0.4 s, which falls between the
		// 0.35 s and 0.45 s checks.
		plane.transform.position = new Vector3(12, 0, 0);
		plane.AddComponent<MoveScript>().speed = new Vector2(5, 0);
		F16Tzar tzar = plane.AddComponent<F16Tzar>();
		tzar.tzar = Scene.Child(plane, "tzar");
		tzar.tzar.AddComponent<Rigidbody2D>().gravityScale = 0;
		Host.Run(0.35f);
		Assert.Same(plane.transform, tzar.tzar.transform.parent);
		Host.Run(0.1f);
		// Once released, the tzar is parented under the "3 - Foreground" object and its gravity is
		// switched on.
		Assert.Same(front.transform, tzar.tzar.transform.parent);
		Assert.Equal(1, tzar.tzar.GetComponent<Rigidbody2D>().gravityScale);
	}

	[Fact]
	public void TheWerewolfThrowsItsStoneAtThePlayer()
	{
		Scene.New();
		Scene.Player(-4, 1);
		GameObject middle = new GameObject("2 - Middleground");
		GameObject wolf = new GameObject("wolf");
		wolf.transform.position = new Vector3(5, 0, 0);
		Animator anim = wolf.AddComponent<Animator>();
		wolf.AddComponent<werewolfAttackShotted>();
		GameObject hand = Scene.Child(wolf, "hand");
		// The tag is what ties this child to the stone: after the first frame the stone sits under
		// it and crouch is set.
		hand.tag = "WerewolfHandRight";
		GameObject stone = new GameObject("stone");
		stone.transform.position = new Vector3(6, 1, 0);
		stone.AddComponent<SpriteRenderer>().enabled = false;
		MoveScript move = stone.AddComponent<MoveScript>();
		move.speed = new Vector2(0, 0);
		move.enabled = false;
		stone.AddComponent<WerewolfStone>();
		Host.Frame();
		Assert.Same(hand.transform, stone.transform.parent);
		Assert.True(anim.GetBool("crouch"));
		// MakeVisable turns the stone's sprite on. Attack then moves the stone under "2 -
		// Middleground", aims its MoveScript at the player (direction.x -1) and enables it.
		wolf.SendMessage("MakeVisable");
		Assert.True(stone.GetComponent<SpriteRenderer>().enabled);
		wolf.SendMessage("Attack");
		Host.Frame();
		Assert.Same(middle.transform, stone.transform.parent);
		Assert.Equal(-1, move.direction.x, 3);
		Assert.True(move.enabled);
		// After 0.2 s the stone is near x 3, and Disable then clears crouch.
		Host.Run(0.2f);
		Assert.Equal(3, stone.transform.position.x, 1);
		wolf.SendMessage("Disable");
		Assert.False(anim.GetBool("crouch"));
	}

	[Fact]
	public void SpaceBossSnakeAndSpiderActOnlyOnceTheirChildSwitchesThemOn()
	{
		Scene.New();
		Scene.Player(0, 3);
		SpaceBoss boss = new GameObject("boss").AddComponent<SpaceBoss>();
		Snake snake = new GameObject("snake").AddComponent<Snake>();
		GameObject spider = new GameObject("spider");
		spider.AddComponent<SpriteRenderer>();
		spider.AddComponent<Spider>();
		// The spider's EnemyScript starts disabled and every switch child starts inactive.
		spider.AddComponent<EnemyScript>().enabled = false;
		WeaponScript[] weapons = { Scene.Weapon(boss.gameObject), Scene.Weapon(snake.gameObject), Scene.Weapon(boss.gameObject) };
		// The disabled third weapon is the one expected to keep CanAttack true after the switches
		// come on.
		weapons[2].enabled = false;
		GameObject[] switches = { Scene.Child(boss.gameObject, "s"), Scene.Child(snake.gameObject, "s"), Scene.Child(spider, "s") };
		foreach (GameObject s in switches) s.SetActive(false);
		switches[0].AddComponent<canAttack>();
		switches[1].AddComponent<canAttackSnake>();
		spiderCanAttack spiderSwitch = switches[2].AddComponent<spiderCanAttack>();
		// With the switches off for 0.5 s, both enabled weapons can still attack and the spider
		// stays at y 0.
		Host.Run(0.5f);
		Assert.True(weapons[0].CanAttack && weapons[1].CanAttack);
		Assert.Equal(0, spider.transform.position.y);
		foreach (GameObject s in switches) s.SetActive(true);
		// Half a second after the switches come on, the boss and snake weapons report CanAttack
		// false, the spider has climbed to y 1, its EnemyScript is on and spiderCanAttack has
		// disabled itself.
		Host.Run(0.5f);
		Assert.False(weapons[0].CanAttack || weapons[1].CanAttack || !weapons[2].CanAttack);
		Assert.Equal(1, spider.transform.position.y, 1);
		Assert.True(spider.GetComponent<EnemyScript>().enabled);
		Assert.False(spiderSwitch.enabled);
		// At 2 units per second the spider would pass y 5 after two more seconds, but it stops at
		// y 3, the player's height.
		Host.Run(2);
		Assert.Equal(3, spider.transform.position.y, 3);
	}

	[Fact]
	public void TheTurretTurnsItsLeftSideToThePlayerFasterWithSpeed()
	{
		Scene.New();
		Scene.Player(0, 4);
		ArmatScript slow = new GameObject("slow").AddComponent<ArmatScript>();
		ArmatScript fast = new GameObject("fast").AddComponent<ArmatScript>();
		// Each turret's right vector is compared with (0, -1, 0), which points away from the
		// player at (0, 4), so it is the left side that must face the player.
		fast.speed = 5;
		Host.Run(0.3f);
		Vector3 away = new Vector3(0, -1, 0);
		// After 0.3 s the speed-5 turret is closer to that pose, and after ten more seconds the
		// default-speed one has reached it as well.
		Assert.True(Vector3.Angle(fast.transform.right, away) < Vector3.Angle(slow.transform.right, away));
		Host.Run(10);
		Assert.Equal(0, Vector3.Angle(slow.transform.right, away), 0);
	}
}
