/*
 * Drives the boss scripts with scripted damage and checks what each boss shows at every health
 * band: a boss's health bar and the halt of the scrolling layers, werewolf and witch forms
 * replacing each other while carrying hp, hp_max, star and timer, the pharaoh's head sprites,
 * frogs and fire rates, and the mummy ship's damage and death pictures. Each test starts from
 * Scene.New, builds its objects and prefabs by hand, then steps the host by frames or seconds
 * before asserting, so every check depends on how much time has run.
 */
using UnityEngine;
using Xunit;

public class BossTests
{
	/// <summary>
	/// A boss here is a bare named object that Scene.Health gives a HealthScript of the given
	/// hp_max; callers add the boss scripts themselves.
	/// </summary>
	static GameObject Boss(string name, float hp_max)
	{
		GameObject boss = new GameObject(name);
		Scene.Health(boss, hp_max);
		return boss;
	}

	[Fact]
	public void ABossInViewShowsItsBarThenStopsTheLayers()
	{
		Scene.New();
		ScrollingScript back = Scene.Add<ScrollingScript>("1 - Backgrounds Elements");
		ScrollingScript far = Scene.Add<ScrollingScript>("far");
		Boss boss = Boss("boss", 100).AddComponent<Boss>();
		boss.gameObject.AddComponent<SpriteRenderer>();
		boss.turnTime = 10;
		boss.STOP = true;
		boss.healthBar = Host.Prefab(new GameObject("bar"));
		// The bar clone is expected to appear between 1.95 and 2.05 seconds into the run, not
		// before.
		Host.Run(1.95f);
		Assert.Null(GameObject.Find("bar(Clone)"));
		Host.Run(0.1f);
		// At full health the bar clone is expected at (-5, -8, -190) with scale (4, 2, 1), while
		// the far layer has scrolled to about -4.1.
		Assert.Equal(new Vector3(-5, -8, -190), GameObject.Find("bar(Clone)").transform.position);
		Assert.Equal(new Vector3(4, 2, 1), boss.BossHealthBar.transform.localScale);
		Assert.Equal(-4.1f, far.transform.position.x, 1);
		// By the end of this run 10.05 seconds have passed, just past the turnTime of 10, and the
		// layers must be stopped: the speed and the game's stop value read 0, and the far layer
		// does not move over one more second.
		Host.Run(8);
		Assert.Equal(0, back.speed.x);
		Assert.Equal(0, GameControl.gControl.stop);
		float x = far.transform.position.x;
		Host.Run(1);
		Assert.Equal(x, far.transform.position.x);
	}

	/// <summary>
	/// A werewolf form is a Boss plus a BossWerewolf whose shoted and killed fields name the forms
	/// that replace it.
	/// </summary>
	static GameObject Werewolf(string name, GameObject shoted, GameObject killed, GameObject portal)
	{
		GameObject wolf = Boss(name, 100);
		wolf.AddComponent<Boss>();
		BossWerewolf form = wolf.AddComponent<BossWerewolf>();
		form.shoted = shoted;
		form.killed = killed;
		form.portal = portal;
		return wolf;
	}

	[Fact]
	public void TheWerewolfChangesFormByBandAndOpensThePortalOnce()
	{
		Scene.New();
		GameObject portal = Host.Prefab(new GameObject("portal"));
		// The prefabs are built from the last form back, so each can name the next: killed names
		// no form, shoted names killed, and the live wolf names both.
		GameObject killed = Host.Prefab(Werewolf("killed", null, null, portal));
		GameObject shoted = Host.Prefab(Werewolf("shoted", null, killed, portal));
		GameObject wolf = Werewolf("wolf", shoted, killed, portal);
		Host.Frame();
		// time is set to 3 so that the assert after the change can show the timer carried into the
		// new form.
		wolf.GetComponent<Boss>().time = 3;
		// 40 damage leaves 60 of 100, and within the next frame the wolf is expected to be gone
		// and a clone of shoted to hold those 60.
		wolf.GetComponent<HealthScript>().ApplyDamage(40);
		Host.Frame();
		GameObject form = GameObject.Find("shoted(Clone)");
		Assert.False(wolf);
		Assert.Equal(60, form.GetComponent<HealthScript>().hp);
		Assert.Equal(100, form.GetComponent<HealthScript>().hp_max);
		Assert.Equal(3, form.GetComponent<Boss>().time);
		// 30 more leaves 30, and the shoted form is expected to give way to killed, which starts
		// at that same 30.
		form.GetComponent<HealthScript>().ApplyDamage(30);
		Host.Run(0.1f);
		form = GameObject.Find("killed(Clone)");
		Assert.Equal(30, form.GetComponent<HealthScript>().hp);
		form.GetComponent<HealthScript>().ApplyDamage(30);
		Host.Frame();
		// Renaming the first portal lets the later Find for portal(Clone) catch only a second
		// portal, which must not appear.
		GameObject.Find("portal(Clone)").name = "first";
		Assert.Equal(new Vector3(15, 0, 0), GameObject.Find("first").transform.position);
		Host.Run(0.5f);
		Assert.Null(GameObject.Find("portal(Clone)"));
	}

	[Fact]
	public void TheBossBarFollowsTheHpOfTheFormInCharge()
	{
		Scene.New();
		GameObject killed = Host.Prefab(Werewolf("killed", null, null, null));
		GameObject wolf = Werewolf("wolf", null, killed, null);
		killed.AddComponent<SpriteRenderer>();
		wolf.AddComponent<SpriteRenderer>();
		wolf.GetComponent<Boss>().healthBar = Host.Prefab(new GameObject("bar"));
		// 6.1 seconds lets the boss show its bar; the bar's Transform is kept so the later asserts
		// read the same object after the wolf is replaced.
		Host.Run(6.1f);
		Transform bar = wolf.GetComponent<Boss>().BossHealthBar.transform;
		wolf.GetComponent<HealthScript>().ApplyDamage(20);
		Host.Frame();
		// The bar's x is expected at 4 times the hp fraction: 80 of 100 gives 3.2, with y and z
		// unchanged.
		Assert.Equal(new Vector3(3.2f, 2, 1), bar.localScale);
		wolf.GetComponent<HealthScript>().ApplyDamage(60);
		Host.Run(0.1f);
		// 60 more leaves 20, and with no shoted form the wolf is expected to turn straight into
		// killed.
		HealthScript form = GameObject.Find("killed(Clone)").GetComponent<HealthScript>();
		form.ApplyDamage(10);
		Host.Frame();
		// The killed clone's 20 less 10 leaves 10, so 4 × 10 / 100 = 0.4; the next 30 must bring
		// the bar to 0, not below.
		Assert.Equal(0.4f, bar.localScale.x, 3);
		form.ApplyDamage(30);
		Host.Frame();
		Assert.Equal(0, bar.localScale.x);
	}

	[Fact]
	public void ThePharaohsHeadFrogsAndRatesFollowItsBands()
	{
		Scene.New();
		Scene.Player(-5, 0);
		GameObject boss = Scene.Enemy(5);
		boss.tag = "BossFaraon";
		boss.GetComponent<HealthScript>().hp_max = 100;
		// slow and fast are two weapons on the boss; the frogs prefab carries its own weapon, so
		// the clone's rate is checked apart from the boss's.
		WeaponScript slow = Scene.Weapon(boss), fast = Scene.Weapon(boss);
		slow.shootingRate = 3;
		GameObject frogs = Host.Prefab(new GameObject("frogs"));
		WeaponScript frog = Scene.Weapon(frogs);
		frog.shootingRate = 5;
		BossFaraon faraon = boss.AddComponent<BossFaraon>();
		faraon.bossHead = new GameObject("head").AddComponent<SpriteRenderer>();
		faraon.glowa_normal = new Sprite(); faraon.glowa_trafiony = new Sprite(); faraon.glowa_martwy = new Sprite();
		faraon.frogs = frogs;
		faraon.portal = Host.Prefab(new GameObject("portal"));
		Host.Run(0.5f);
		Assert.Same(faraon.glowa_normal, faraon.bossHead.sprite);
		// Half of the 100 hp is expected to swap the head to glowa_trafiony and to put a frogs
		// clone under the boss's transform.
		boss.GetComponent<HealthScript>().ApplyDamage(50);
		Host.Frame();
		Assert.Same(faraon.glowa_trafiony, faraon.bossHead.sprite);
		Assert.Same(boss.transform, GameObject.Find("frogs(Clone)").transform.parent);
		// A frame later the frogs' weapon reads CanAttack false, which the test takes as its
		// having fired.
		Host.Frame();
		Assert.False(GameObject.Find("frogs(Clone)").GetComponentInChildren<WeaponScript>().CanAttack);
		boss.GetComponent<HealthScript>().ApplyDamage(30);
		Host.Frame();
		Assert.Same(faraon.glowa_martwy, faraon.bossHead.sprite);
		// At 20 hp the boss's rates are expected at 2 and 0.7 and the frogs' at 2, replacing the 3
		// and 5 set before.
		Assert.Equal(new[] { 2f, 0.7f, 2f }, new[] { slow.shootingRate, fast.shootingRate, GameObject.Find("frogs(Clone)").GetComponentInChildren<WeaponScript>().shootingRate });
		// The last 20 hp kill the boss; as with the werewolf, the renamed first portal lets the
		// final Find show that no second one opens.
		boss.GetComponent<HealthScript>().ApplyDamage(20);
		Host.Frame();
		GameObject.Find("portal(Clone)").name = "first";
		Host.Run(0.5f);
		Assert.Null(GameObject.Find("portal(Clone)"));
	}

	[Fact]
	public void WitchesChangeFormByBandKeepingHpAndStar()
	{
		Scene.New();
		// These forms are prefabs with an hp_max of only 10, so the asserts below show each new
		// form taking the 100 of the form it replaces.
		GameObject killed = Host.Prefab(Boss("killed", 10));
		killed.AddComponent<WitchYoungScript>();
		GameObject shoted = Host.Prefab(Boss("shoted", 10));
		shoted.AddComponent<WitchYoungScript>().killed = killed;
		GameObject young = Boss("young", 100);
		// hasStar is set on the first form only; both later forms must report it.
		young.GetComponent<HealthScript>().hasStar = true;
		young.AddComponent<WitchYoungScript>().shoted = shoted;
		Host.Frame();
		young.GetComponent<HealthScript>().ApplyDamage(50);
		Host.Frame();
		HealthScript form = GameObject.Find("shoted(Clone)").GetComponent<HealthScript>();
		Assert.Equal(new[] { 50f, 100f }, new[] { form.hp, form.hp_max });
		Assert.True(form.hasStar);
		form.ApplyDamage(30);
		Host.Run(0.1f);
		// 50 less 30 leaves 20 of 100 in the killed form, again with the star.
		form = GameObject.Find("killed(Clone)").GetComponent<HealthScript>();
		Assert.Equal(new[] { 20f, 100f }, new[] { form.hp, form.hp_max });
		Assert.True(form.hasStar);

		GameObject oldKilled = Host.Prefab(Boss("oldKilled", 10));
		oldKilled.AddComponent<WitchOld>();
		GameObject old = Boss("old", 100);
		WitchOld witch = old.AddComponent<WitchOld>();
		// The old witch's body is a child sprite whose sprite and local position change at the 50
		// hp band, while the witch object itself stays.
		witch.normal = Scene.Child(old, "body").AddComponent<SpriteRenderer>();
		witch.shoted = new Sprite();
		witch.killed = oldKilled;
		Host.Frame();
		old.GetComponent<HealthScript>().ApplyDamage(50);
		Host.Frame();
		Assert.Same(witch.shoted, witch.normal.sprite);
		Assert.Equal(new Vector3(6.84f, 0.19f, 0), witch.normal.transform.localPosition);
		old.GetComponent<HealthScript>().ApplyDamage(30);
		// 30 more, leaving 20, is expected to bring an oldKilled clone holding that hp.
		Host.Frame();
		Assert.Equal(20, GameObject.Find("oldKilled(Clone)").GetComponent<HealthScript>().hp);
	}

	[Fact]
	public void TheMummyShipShowsItsDamageThenItsDeath()
	{
		Scene.New();
		GameObject ship = Boss("ship", 100);
		MumiaScript mummy = ship.AddComponent<MumiaScript>();
		mummy.mumia = new GameObject("m").AddComponent<SpriteRenderer>();
		mummy.szyba = new GameObject("s").AddComponent<SpriteRenderer>();
		mummy.statek = new GameObject("t").AddComponent<SpriteRenderer>();
		mummy.gadget = new GameObject("g").AddComponent<SpriteRenderer>();
		mummy.mumia_trafiony = new Sprite(); mummy.statek_martwy = new Sprite(); mummy.gadget_martwy = new Sprite();
		// smoke is made with Scene.Hidden and must be active after the second band.
		mummy.smoke = Scene.Hidden("smoke");
		mummy.is2 = mummy.isGadget1 = true;
		Host.Frame();
		// 50 damage is expected to change only the mumia sprite and move szyba and gadget; 30
		// more, leaving 20, swaps the statek and gadget sprites, moves the gadget again and shows
		// the smoke.
		ship.GetComponent<HealthScript>().ApplyDamage(50);
		Host.Frame();
		Assert.Same(mummy.mumia_trafiony, mummy.mumia.sprite);
		Assert.Equal(new Vector3(0.28f, 1.89f, 0), mummy.szyba.transform.localPosition);
		Assert.Equal(new Vector3(0.98f, 1.49f, 0), mummy.gadget.transform.localPosition);
		ship.GetComponent<HealthScript>().ApplyDamage(30);
		Host.Frame();
		Assert.Same(mummy.statek_martwy, mummy.statek.sprite);
		Assert.Same(mummy.gadget_martwy, mummy.gadget.sprite);
		Assert.Equal(new Vector3(0.07f, 1.33f, 0), mummy.gadget.transform.localPosition);
		Assert.True(mummy.smoke.activeSelf);
	}
}
