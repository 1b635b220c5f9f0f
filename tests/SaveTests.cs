/*
 * Checks that GameControl and PlayerControl write their state to files in Scene.Folder and read it
 * back, and that score entry, the survival table and the web score fetch use that state. Values
 * asserted after Scene.New(true) come from the files that earlier Save calls wrote. Malformed and
 * foreign files are fed in to see what loading keeps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SaveTests
{
	/// <summary>
	/// A serializable type unrelated to the player data, whose field would show up as level 99 if
	/// it were accepted.
	/// </summary>
	[Serializable]
	class OtherData
	{
		public int level = 99;
	}

	[Fact]
	public void GameControlKeepsProgress()
	{
		Scene.New();
		GameControl game = GameControl.gControl;
		// Progress, scores, language and sound are all set away from their defaults, so the reload
		// shows that each one was saved.
		game.levels[3] = 1;
		game.stars[2] = 3;
		game.survName[0] = "Ala";
		game.survValue[0] = 120;
		game.english = false;
		game.sound = false;
		game.Save();
		Scene.New(true);
		game = GameControl.gControl;
		Assert.Equal(1, game.levels[3]);
		Assert.Equal(3, game.stars[2]);
		Assert.Equal("Ala", game.survName[0]);
		Assert.Equal(120, game.survValue[0]);
		Assert.False(game.english);
		Assert.False(game.sound);
	}

	[Theory]
	[InlineData(new byte[] { 1, 2, 3 })]
	[InlineData(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 })]
	public void ALevelFileThatWriteDidNotMakeIsIgnored(byte[] bytes)
	{
		Scene.New();
		// Short byte runs that Save never wrote must leave the defaults: English on and thirteen
		// zero levels.
		File.WriteAllBytes(Path.Combine(Scene.Folder, "levelInfo.dat"), bytes);
		Scene.New(true);
		Assert.True(GameControl.gControl.english);
		Assert.Equal(new int[13], GameControl.gControl.levels);
	}

	[Fact]
	public void PlayerControlKeepsTheStats()
	{
		Scene.New();
		// Ten seconds of play before saving must come back as timeSpend 10.
		Host.Run(10);
		PlayerControl p = PlayerControl.pControl;
		p.level = 4; p.health = 3; p.experience = 700; p.attack = 2; p.regeneration = 1;
		p.specialFlame = 2; p.specialIce = 1; p.specialDragon = 1; p.enemyKilled = 12; p.deathNumber = 3;
		p.Save();
		Assert.True(File.Exists(Path.Combine(Scene.Folder, "playerInfo.dat")));
		Scene.New(true);
		p = PlayerControl.pControl;
		Assert.Equal(new float[] { 4, 3, 700, 2, 1, 2, 1, 1, 12, 3 }, new float[] { p.level, p.health, p.experience, p.attack,
			p.regeneration, p.specialFlame, p.specialIce, p.specialDragon, p.enemyKilled, p.deathNumber });
		Assert.Equal(10, p.timeSpend, 2);
	}

	[Fact]
	public void EachSaveAddsTheTimeSinceTheLastOne()
	{
		Scene.New();
		for (int i = 0; i < 3; i++)
		{
			// Three saves ten seconds apart total 30, so each save adds only the time since the
			// previous one.
			Host.Run(10);
			PlayerControl.pControl.Save();
		}
		Assert.Equal(30, PlayerControl.pControl.timeSpend, 2);
	}

	[Fact]
	public void WithNoFileLoadStartsAtLevelOneKeepingTheSpecials()
	{
		Scene.New();
		PlayerControl p = PlayerControl.pControl;
		// Load with no file resets level to 1 and attack and experience to 0, but leaves
		// specialIce at 2.
		p.level = 5; p.attack = 4; p.experience = 300; p.specialIce = 2;
		p.Load();
		Assert.Equal(new float[] { 1, 0, 0, 2 }, new float[] { p.level, p.attack, p.experience, p.specialIce });
	}

	[Fact]
	public void AFileOfAnotherTypeIsRefused()
	{
		Scene.New();
		using (FileStream file = File.Create(Path.Combine(Scene.Folder, "playerInfo.dat")))
		{
			new BinaryFormatter().Serialize(file, new OtherData());
		}
		// Load throws SerializationException for the wrong type, and the level is not taken from
		// the file.
		Assert.Throws<SerializationException>(() => PlayerControl.pControl.Load());
		Assert.NotEqual(99, PlayerControl.pControl.level);
	}

	static Text Label(string name) { return new GameObject(name).AddComponent<Text>(); }

	[Fact]
	public void SurvivalScoreEntryKeepsTheTopFive()
	{
		Scene.New();
		GameControl game = GameControl.gControl;
		// Five stored scores plus 50 from the entry sort to 80, 60, 50, 30, 20, so 10 falls out of
		// the top five.
		foreach (float points in new float[] { 30, 80, 10, 60, 20 })
		{
			game.survivalDict.Add(new KeyValuePair<string, float>("p" + points, points));
		}
		game.tempPoints = 50;
		GameObject button = new GameObject("button");
		saveDictionary entry = button.AddComponent<saveDictionary>();
		entry.button = button;
		entry.text = Label("name");
		entry.text.text = "Ola";
		// The second SaveDict adds nothing: the dictionary holds 6 entries and the button is
		// hidden.
		entry.SaveDict();
		entry.SaveDict();
		Assert.False(button.activeSelf);
		Assert.Equal(6, game.survivalDict.Count);
		Scene.New(true);
		Assert.Equal(new[] { "p80", "p60", "Ola", "p30", "p20" }, GameControl.gControl.survName);
		Assert.Equal(new float[] { 80, 60, 50, 30, 20 }, GameControl.gControl.survValue);
	}

	static string[] Table()
	{
		// The four name and score labels are filled on the first frame.
		survivalDictRank rank = Scene.Add<survivalDictRank>("table", r =>
		{
			r.name1 = Label("n1"); r.name2 = Label("n2"); r.name3 = Label("n3"); r.name4 = Label("n4");
			r.score1 = Label("s1"); r.score2 = Label("s2"); r.score3 = Label("s3"); r.score4 = Label("s4");
		});
		Host.Frame();
		return new[] { rank.name1.text, rank.score1.text, rank.name2.text, rank.score2.text,
			rank.name3.text, rank.score3.text, rank.name4.text, rank.score4.text };
	}

	[Fact]
	public void SurvivalTableShowsTheBestFourOfTheSave()
	{
		Scene.New();
		// Of the scores 30, 80, 10, 50, 20, the table shows the best four in order, leaving out
		// 10. With only two saved entries, the last rows show a null name and a score of "0".
		GameControl.gControl.survName = new[] { "Ela", "Ala", "Iza", "Ola", "Ula" };
		GameControl.gControl.survValue = new float[] { 30, 80, 10, 50, 20 };
		GameControl.gControl.Save();
		Scene.New(true);
		Assert.Equal(new[] { "Ala", "80", "Ola", "50", "Ela", "30", "Ula", "20" }, Table());
		GameControl.gControl.survName = new[] { "Ela", "Ala", null, null, null };
		GameControl.gControl.survValue = new float[] { 30, 80, 0, 0, 0 };
		GameControl.gControl.Save();
		Assert.Equal(new[] { "Ala", "80", "Ela", "30", null, "0", null, "0" }, Table());
	}

	[Fact]
	public void WebSurvivalFetchesTheServersPage()
	{
		// Listening on port 0 lets the system pick a free port, which is noted and then released
		// so HttpListener can take it.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		using (HttpListener server = new HttpListener())
		{
			server.Prefixes.Add(address);
			server.Start();
			// The server answers one request with a fixed body and then closes the response.
			server.GetContextAsync().ContinueWith(t =>
			{
				byte[] page = Encoding.UTF8.GetBytes("Ala 80");
				t.Result.Response.OutputStream.Write(page, 0, page.Length);
				t.Result.Response.Close();
			});
			Scene.New();
			WebSurvival web = Scene.Add<WebSurvival>("web", w => w.url = address + "phpTest.php");
			// Polls up to 500 frames with 10 ms sleeps, about five seconds, until results is set.
			for (int i = 0; i < 500 && web.results == null; i++)
			{
				Host.Frame();
				System.Threading.Thread.Sleep(10);
			}
			Assert.Equal("Ala 80", web.results);
		}
	}
}
