/*
 * Tests for the flame, freeze and evil-dragon specials, the ball shield, the ability screen,
 * experience levels, the experience bar and the points box. Each test starts with Scene.New and
 * sets the PlayerControl or GameControl statics it needs. It then adds scripts through the Scene
 * helpers, advances with Host.Frame or Host.Run, and checks states, positions, colours and texts.
 * Timings are bracketed by one run just before the expected moment and one just after it.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SpecialTests
{
	/// <summary>
	/// Press, release and press again, 1.6 s of runs in all. The tests expect the special to have
	/// fired when this returns, so their later timings count from here.
	/// </summary>
	static void Hold(System.Action press, System.Action release)
	{
		press();
		Host.Run(0.5f);
		release();
		Host.Run(0.5f);
		press();
		Host.Run(0.6f);
	}

	/// <summary>
	/// A square trigger of the given side carrying the attack script, so the test can check where
	/// the special moves it.
	/// </summary>
	static GameObject Area<T>(string name, float size) where T : MonoBehaviour, new()
	{
		GameObject area = new GameObject(name);
		area.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
		area.GetComponent<BoxCollider2D>().isTrigger = true;
		area.AddComponent<T>();
		return area;
	}

	[Fact]
	public void SpecialButtonsShowOnlyWithTheirSpecial()
	{
		Scene.New();
		GameObject[] buttons = { Scene.Hidden("a"), Scene.Hidden("b"), Scene.Hidden("c") };
		Scene.Add<flameActive>("f", s => { s.flame = new GameObject("flame"); s.button = buttons[0]; });
		Scene.Add<freezeActive>("i", s => { s.freeze = new GameObject("ice"); s.button = buttons[1]; });
		Scene.Add<evilActive>("e", s => { s.evil = new GameObject("evil"); s.button = buttons[2]; });
		Host.Frame();
		Assert.All(buttons, b => Assert.False(b.activeSelf));
	}

	[Fact]
	public void TheFlameBurnsEnemiesUnderThePlayerForItsTime()
	{
		Scene.New();
		PlayerControl.pControl.specialFlame = 2;
		Scene.Player(0, 3);
		GameObject flame = Area<FlameAttack>("flame", 2);
		GameObject button = Scene.Hidden("button");
		flameActive active = Scene.Add<flameActive>("active", s => { s.flame = flame; s.button = button; });
		HealthScript enemy = Scene.Enemy(0, 1).GetComponent<HealthScript>();
		// A non-enemy HealthScript on the enemy's spot, which the flame must leave at 50.
		HealthScript friend = Scene.Health(new GameObject("friend"), 50);
		friend.isEnemy = false;
		friend.transform.position = new Vector3(0, 1, 0);
		Host.Frame();
		// The 21 hp the enemy is expected to lose over the next second goes with this attack
		// value.
		PlayerControl.pControl.attack = 4;
		Assert.True(button.activeSelf);
		Hold(() => active.pressed(null), () => active.notpressed(null));
		// The flame lands on the enemy's x and y with z -190, not on the player at y 3.
		Assert.Equal(new Vector3(0, 1, -190), flame.transform.position);
		Assert.False(button.activeSelf);
		float hp = enemy.hp;
		Host.Run(1);
		Assert.Equal(hp - 21, enemy.hp, 1);
		Assert.Equal(50, friend.hp);
		// With specials switched off, the enemy is expected to lose nothing more in the next
		// second.
		GameControl.gControl.canSpecial = false;
		Host.Run(1);
		Assert.Equal(hp - 21, enemy.hp, 1);
		// 12.9 s after the hold the flame still exists; by 13.1 s it has been destroyed.
		Host.Run(10.9f);
		Assert.True(flame);
		Host.Run(0.2f);
		Assert.False(flame);
	}

	[Fact]
	public void TheFreezeStopsAnEnemyOnceAndGivesItBack()
	{
		Scene.New();
		PlayerControl.pControl.specialIce = 2;
		Scene.Player();
		GameObject ice = Area<freezeAttack>("ice", 4);
		freezeActive active = Scene.Add<freezeActive>("active", s => { s.freeze = ice; s.button = Scene.Hidden("button"); });
		GameObject enemy = Scene.Enemy(3, -2);
		// Gives the enemy a second collider inside the ice area, yet only one FreezeMeScript is
		// expected.
		enemy.AddComponent<CircleCollider2D>();
		enemy.AddComponent<MoveScript>().speed = new Vector2(1, 0);
		enemy.AddComponent<MoveSaw>().speed = new Vector2(0, 0);
		Animator anim = enemy.AddComponent<Animator>();
		WeaponScript weapon = Scene.Weapon(enemy);
		Hold(() => active.pressed(null), () => active.notpressed(null));
		Assert.Equal(new Vector3(3, -2, -190), ice.transform.position);
		Host.Run(0.1f);
		Assert.Single(enemy.GetComponents<FreezeMeScript>());
		Assert.Equal(new Color(0.5f, 0.5f, 1, 1), enemy.GetComponent<SpriteRenderer>().color);
		Assert.Equal(0, enemy.GetComponent<MoveScript>().speed.x);
		Assert.False(anim.enabled || weapon.enabled);
		// Still frozen 5.5 s after the hold. By 5.8 s the speed, the white colour, the animator
		// and the weapon are back, and the FreezeMeScript is gone.
		Host.Run(5.4f);
		Assert.Equal(0, enemy.GetComponent<MoveScript>().speed.x);
		Host.Run(0.3f);
		Assert.Equal(1, enemy.GetComponent<MoveScript>().speed.x);
		Assert.Equal(new Color(1, 1, 1, 1), enemy.GetComponent<SpriteRenderer>().color);
		Assert.True(anim.enabled && weapon.enabled);
		Assert.Empty(enemy.GetComponents<FreezeMeScript>());
	}

	[Fact]
	public void TheEvilDragonTakesOverForTenSeconds()
	{
		Scene.New();
		PlayerControl.pControl.specialDragon = 1;
		GameObject player = Scene.Player();
		player.AddComponent<DragonScript>();
		GameObject normal = Scene.Child(player, "normal"), evil = Scene.Child(player, "evil"), button = Scene.Hidden("button");
		evilActive active = Scene.Add<evilActive>("active", s => { s.evil = evil; s.normal = normal; s.button = button; });
		Hold(() => active.pressed(null), () => active.notpressed(null));
		Assert.True(evil.activeSelf && !normal.activeSelf && !button.activeSelf);
		// Changed during the evil form, so the 20 expected afterwards is a value set when the
		// dragon ends, not one left over.
		player.GetComponent<PlayerScript>().speed = new Vector2(1, 1);
		Host.Run(9.8f);
		Assert.True(evil.activeSelf);
		Host.Run(0.3f);
		Assert.True(normal.activeSelf && !evil.activeSelf);
		Assert.Equal(20, player.GetComponent<PlayerScript>().speed.x);
	}

	[Fact]
	public void TheBallShieldGuardsThePlayerForFourteenSeconds()
	{
		Scene.New();
		GameObject player = Scene.Player(2, 1);
		GameObject prefab = Scene.Prefab<CircleCollider2D>("shield");
		prefab.GetComponent<CircleCollider2D>().isTrigger = true;
		prefab.AddComponent<SpriteRenderer>();
		// Inst clones the prefab, which is then found by its clone name. The clone must hang under
		// the player at (0.78, -1.6), at scale 3.6, with a solid collider and the tint.
		Scene.Add<BallShieldScript>("balls", b => b.BallShieldPrefab = prefab).Inst(new Vector3(0, 0, 0));
		GameObject shield = GameObject.Find("shield(Clone)");
		Assert.Same(player.transform, shield.transform.parent);
		Assert.Equal(0, (shield.transform.position - new Vector3(0.78f, -1.6f, 0)).magnitude, 4);
		Assert.Equal(new Vector3(3.6f, 3.6f, 1), shield.transform.localScale);
		Assert.False(shield.GetComponent<CircleCollider2D>().isTrigger);
		Assert.Equal(new Color(0.8f, 0.2f, 0.4f, 0.7f), shield.GetComponent<SpriteRenderer>().color);
		Host.Run(13.9f);
		Assert.True(shield);
		Host.Run(0.2f);
		Assert.False(shield);
	}

	[Fact]
	public void TheAbilityScreenShowsUnlockedIconsAndPolishTexts()
	{
		Scene.New();
		PlayerControl.pControl.specialFlame = 2;
		PlayerControl.pControl.specialIce = 1;
		GameControl.gControl.english = false;
		GameObject[] icons = new GameObject[10];
		// Unlocked icons 0 to 4 start hidden and disabled ones 5 to 9 start shown, so every
		// expected state proves it was set.
		for (int i = 0; i < 10; i++) icons[i] = new GameObject("icon") { active = i >= 5 };
		Scene.Add<AbilityDisableChoise>("icons", a =>
		{
			a.flame1active = icons[0]; a.flame2active = icons[1]; a.ice1active = icons[2]; a.ice2active = icons[3]; a.dragonactive = icons[4];
			a.flame1disable = icons[5]; a.flame2disable = icons[6]; a.ice1disable = icons[7]; a.ice2disable = icons[8]; a.dragondisable = icons[9];
		});
		Text[] labels = new Text[10];
		for (int i = 0; i < 10; i++) labels[i] = new GameObject("label").AddComponent<Text>();
		AbilityPolish polish = Scene.Add<AbilityPolish>("polish", p =>
		{
			p.fonPL = new Font();
			p.flame1 = labels[0]; p.flame2 = labels[1]; p.ice1 = labels[2]; p.ice2 = labels[3]; p.evilD = labels[4];
			p.req1 = labels[5]; p.req2 = labels[6]; p.req3 = labels[7]; p.req4 = labels[8]; p.req5 = labels[9];
		});
		Host.Frame();
		// Flame level 2 shows both flame icons and ice level 1 only the first ice icon. The second
		// ice icon and the dragon keep their disabled icons.
		Assert.Equal(new[] { true, true, true, false, false, false, false, false, true, true }, System.Array.ConvertAll(icons, i => i.activeSelf));
		// With english false, every label takes fonPL and the Polish texts.
		Assert.All(labels, l => Assert.Same(polish.fonPL, l.font));
		Assert.Equal("Zamroź przeciwnika", labels[2].text);
		Assert.Equal("Wymagania:", labels[9].text);
	}

	[Fact]
	public void ExperienceRaisesSeveralLevelsAtOnceTwoPointsEach()
	{
		Scene.New();
		Host.Frame();
		PlayerControl.pControl.experience = 344;
		Experience.eControl.UpdateExp();
		Assert.Equal(1, PlayerControl.pControl.level);
		PlayerControl.pControl.experience = 1000;
		Experience.eControl.UpdateExp();
		// Level 1 to level 4 at once: three levels at two points each give 6 points.
		Assert.Equal(4, PlayerControl.pControl.level);
		Assert.Equal(6, PlayerControl.pControl.availablePoints);
	}

	[Fact]
	public void TheExperienceBarOfANewSaveFillsCountingUpLevelsAndPoints()
	{
		Scene.New();
		Host.Frame();
		PlayerControl p = PlayerControl.pControl;
		// A save that already holds level 2 and 480 experience, while the bar starts from level 1
		// and none.
		p.startLevel = 1; p.startExp = 0; p.experience = 480; p.level = 2;
		ExpBarScript bar = Scene.Add<ExpBarScript>("bar", b =>
		{
			b.barLeft = new GameObject("fill").AddComponent<RectTransform>();
			b.lT = new GameObject("level").AddComponent<Text>();
			b.pT = new GameObject("points").AddComponent<Text>();
		});
		Host.Frame();
		Assert.Equal(new[] { "1", "0" }, new[] { bar.lT.text, bar.pT.text });
		Assert.Equal(0, bar.barLeft.sizeDelta.x);
		// The level text stays 1 through 8.8 s and turns to 2, with 2 points, by 8.9 s.
		Host.Run(8.8f);
		Assert.Equal("1", bar.lT.text);
		Host.Run(0.1f);
		Assert.Equal(new[] { "2", "2" }, new[] { bar.lT.text, bar.pT.text });
		// After 3 s more, startExp has caught up with 480 and the fill rests at its expected width
		// within 1.
		Host.Run(3);
		Assert.Equal(480, p.startExp, 0);
		Assert.Equal(135 / 253.5f * 148, bar.barLeft.sizeDelta.x, 1f);
	}

	[Fact]
	public void PointsAreSpentGivenBackAndSavedOrCancelled()
	{
		Scene.New();
		Host.Frame();
		PlayerControl p = PlayerControl.pControl;
		p.level = 3; p.attack = 2; p.health = 1; p.availablePoints = 2;
		Text[] t = new Text[5];
		for (int i = 0; i < 5; i++) t[i] = new GameObject("t").AddComponent<Text>();
		ExperienceBoxScript box = Scene.Add<ExperienceBoxScript>("box", b =>
		{
			b.textLevel = t[0]; b.textAttack = t[1]; b.textDefense = t[2]; b.textRegeneration = t[3]; b.textAvailablePoints = t[4];
		});
		// Keeps the box alive through the level load that cancel causes, so it can still be used
		// afterwards.
		Object.DontDestroyOnLoad(box.gameObject);
		Host.Frame();
		Assert.Equal(new[] { "3", "2", "1", "0", "2" }, System.Array.ConvertAll(t, x => x.text));
		// Traced from attack 2 with 2 points. minusAttack does nothing at the stored 2, and
		// plusAttack gives 3 with 1 point left. plusDefense gives 2 with 0 points,
		// plusRegeneration has no point to spend, and minusDefense gives one back.
		box.minusAttack();
		box.plusAttack();
		box.plusDefense();
		box.plusRegeneration();
		box.minusDefense();
		Assert.Equal(new[] { "3", "3", "1", "0", "1" }, System.Array.ConvertAll(t, x => x.text));
		box.cancel();
		Host.Frame();
		Assert.Equal("options", Application.loadedLevelName);
		Assert.Equal(2, p.attack);
		box.plusRegeneration();
		// Save commits the box's pending values, including the attack of 3 raised before cancel.
		// It adds regeneration 1 from the last point and writes playerInfo.dat.
		box.Save();
		Assert.Equal(new float[] { 3, 1, 1, 0 }, new float[] { p.attack, p.health, p.regeneration, p.availablePoints });
		Assert.True(File.Exists(Path.Combine(Scene.Folder, "playerInfo.dat")));
	}
}
