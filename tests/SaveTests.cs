using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests
{
	[Fact]
	public void GameControlKeepsProgress()
	{
		Scene.New();
		GameControl game = GameControl.gControl;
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
}
