/*
 * Drives dialogue, chat, sky, parallax, particle, animation-event, GUI and hash-id components
 * through the Scene and Host test helpers, and checks what each one leaves behind. Each test
 * starts from Scene.New, builds game objects by hand, advances time with Host.Frame or Host.Run,
 * and then asserts. Dialogue text depends on GameControl.gControl.english at the moment the
 * component is added, which is why Lines sets the flag first.
 */
using System;
using UnityEngine;
using Xunit;

public class EffectTests
{
	/// <summary>
	/// Sets the language flag, then adds a component of type T through Scene.Add and returns its
	/// diag array, so the lines reflect the language in force at creation.
	/// </summary>
	static string[] Lines<T>(bool english) where T : diagText, new()
	{
		GameControl.gControl.english = english;
		return Scene.Add<T>("dialogue").diag;
	}

	[Fact]
	public void EveryDialogueFillsItsLinesInEnglishOrPolish()
	{
		Scene.New();
		// Each entry is Lines bound to one dialogue type, so the loop can call it once per
		// language.
		Func<bool, string[]>[] dialogues = { Lines<diagText>, Lines<diagIntro1>, Lines<diagIntro2>, Lines<diagSpace>, Lines<diagJapan>,
			Lines<diagForest>, Lines<diagOcean>, Lines<diagNewYork>, Lines<diagOutro>, Lines<diagOutro2>, Lines<diagMossy>, Lines<diagSpider>, Lines<diagSpring> };
		foreach (Func<bool, string[]> lines in dialogues)
		{
			// For every type the checks need equal line counts, no empty English line, and first
			// lines that differ between the languages.
			string[] english = lines(true), polish = lines(false);
			Assert.Equal(english.Length, polish.Length);
			Assert.All(english, l => Assert.False(string.IsNullOrEmpty(l)));
			Assert.NotEqual(english[0], polish[0]);
		}
		// Pins one known Polish opening line, so the Polish branch is checked by its content and
		// not only by differing from English.
		Assert.Equal("Drako i Drakolina to para smoków.", Lines<diagIntro1>(false)[0]);
	}

	[Fact]
	public void EndChatShowsEachLineWithItsSpeakerThenHides()
	{
		Scene.New();
		EndChat chat = Scene.Chat("chat");
		// The text starts hidden and one whoSpeak flag is cleared, so the run must show the text
		// itself and use both sides.
		chat.text.gameObject.SetActive(false);
		chat.GetComponent<diagText>().whoSpeak[2] = false;
		chat.enabled = true;
		Host.Frame();
		Assert.True(chat.text.gameObject.activeSelf);
		Assert.Equal("Big one.", chat.text.text);
		Assert.True(chat.dracoSide.activeSelf && !chat.otherSide.activeSelf);
		// Three seconds in, the next line is expected with the sides swapped.
		Host.Run(3);
		Assert.Equal("Argh argh!", chat.text.text);
		Assert.True(chat.otherSide.activeSelf && !chat.dracoSide.activeSelf);
		// After 6.1 more seconds the run is over: the text, both sides and the component itself
		// are all switched off.
		Host.Run(6.1f);
		Assert.False(chat.text.gameObject.activeSelf || chat.dracoSide.activeSelf || chat.otherSide.activeSelf || chat.enabled);
	}

	[Fact]
	public void NightDarkensKeepingAlphaAndAlphaBackCapsIt()
	{
		Scene.New();
		SpriteRenderer sky = new GameObject("sky").AddComponent<SpriteRenderer>();
		// The start colour has alpha 0.9 so the test can see that darkening changes only the
		// colour channels.
		sky.color = new Color(1, 0.5f, 1, 0.9f);
		sky.gameObject.AddComponent<NightScript>();
		Host.Run(2);
		// After two seconds green has gone from 0.5 to about 0.4, while alpha stays at 0.9.
		Assert.Equal(0.4f, sky.color.g, 2);
		Assert.Equal(0.9f, sky.color.a);
		Host.Run(8);
		Assert.Equal(0.6f, sky.color.r, 1);
		// In one frame AlphaBack replaces the darkened colour with white at alpha 0.4. A later
		// colour with alpha 0.2 keeps its 0.2, so a lower alpha is not raised back to 0.4.
		sky.gameObject.AddComponent<AlphaBack>().renderer = sky;
		Host.Frame();
		Assert.Equal(new Color(1, 1, 1, 0.4f), sky.color);
		sky.color = new Color(0, 0, 0, 0.2f);
		Host.Frame();
		Assert.Equal(0.2f, sky.color.a);
	}

	[Fact]
	public void ParallaxItemsDriftSteadilyAndTurn()
	{
		Scene.New();
		// With maxDirection (1, 2, 0), the first second's drift must lie within x 0..1 and y 0..2.
		// At 90 degrees per second about z, the two seconds run make half a turn.
		ParralaxItem item = Scene.Add<ParralaxItem>("cloud", p => { p.maxDirection = new Vector3(1, 2, 0); p.rotationAxis = new Vector3(0, 0, 1); p.rotationSpeed = 90; });
		Host.Run(1);
		Vector3 d = item.transform.position;
		Assert.InRange(d.x, 0, 1);
		Assert.InRange(d.y, 0, 2);
		Host.Run(1);
		// After the second second the position is twice the first, so the drift speed does not
		// change between seconds.
		Assert.Equal(0, (item.transform.position - d * 2).magnitude, 3);
		// Half a turn about z maps local right onto world (-1, 0, 0).
		Assert.Equal(-1, item.transform.TransformDirection(Vector3.right).x, 3);
	}

	[Fact]
	public void ParticlesGoOnTheirSortingLayer()
	{
		Scene.New();
		GameObject sparks = new GameObject("sparks");
		sparks.AddComponent<ParticleSystem>();
		ParticleRenderer renderer = sparks.AddComponent<ParticleRenderer>();
		// The layer name set on ParticlesLayer must reach the ParticleRenderer's sortingLayerName
		// after one frame.
		sparks.AddComponent<ParticlesLayer>().sortLayer = "Front";
		Host.Frame();
		Assert.Equal("Front", renderer.sortingLayerName);
	}

	[Fact]
	public void AnimationEventsRepeatThenHideAndSetParameters()
	{
		Scene.New();
		GameObject go = new GameObject("anim");
		Animator anim = go.AddComponent<Animator>();
		SpriteRenderer sprite = go.AddComponent<SpriteRenderer>();
		// With repeatNumber 2, two repeatAnim messages leave the animator and sprite on, and the
		// third turns both off.
		go.AddComponent<AnimationRepeatScript>().repeatNumber = 2;
		go.AddComponent<AnimControl>();
		Host.Frame();
		go.SendMessage("repeatAnim");
		go.SendMessage("repeatAnim");
		Assert.True(anim.enabled && sprite.enabled);
		go.SendMessage("repeatAnim");
		Assert.False(anim.enabled || sprite.enabled);
		// Active and ActiveTrigger both set named parameters that GetBool reads back as true, and
		// Disable clears one.
		go.SendMessage("Active", "Run");
		go.SendMessage("ActiveTrigger", "Jump");
		Assert.True(anim.GetBool("Run") && anim.GetBool("Jump"));
		go.SendMessage("Disable", "Run");
		Assert.False(anim.GetBool("Run"));
	}

	[Fact]
	public void PlayGuiPlaysTheClickedClipOnEveryTransform()
	{
		Scene.New();
		Animation[] anims = { new GameObject("a").AddComponent<Animation>(), new GameObject("b").AddComponent<Animation>() };
		Scene.Add<PlayGUI>("gui", p =>
		{
			p.transforms = new[] { anims[0].transform, anims[1].transform };
			p.GUIContents = new[] { new GUIContent("walk"), new GUIContent("fly") };
		});
		Host.Frame();
		// The click at (10, 45) is expected to hit the second content, "fly", which must then play
		// on both listed transforms.
		Host.Click(10, 45);
		Host.Frame();
		Assert.All(anims, a => Assert.True(a.IsPlaying("fly")));
	}

	[Fact]
	public void HashIdsHoldTheHashOfEachState()
	{
		Scene.New();
		CalnoDex.HashIDs ids = new GameObject("ids").AddComponent<CalnoDex.HashIDs>();
		// Each id must equal Animator.StringToHash of its layer-qualified state path, and crouch
		// and crouch idle must hash to different values.
		Assert.Equal(Animator.StringToHash("Legs_Anim.crouch"), ids.LegsCrouch);
		Assert.Equal(Animator.StringToHash("Torso_Anim.pistol_down"), ids.TorsoPistolDown);
		Assert.NotEqual(ids.LegsCrouch, ids.LegsCrouchIdle);
	}
}
