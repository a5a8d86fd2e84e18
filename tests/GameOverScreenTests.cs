using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameOverScreenTests
{
	[Fact]
	public void FirstPlayEarnsStarsOpensNextLevelAndSavesCoins()
	{
		Game game = new Game();
		int coinsBefore = PlayerPrefs.GetInt("Coins");
		GameplayManager gameplayManager = game.LoadLevel(0, 0);
		gameplayManager.score = 350;
		gameplayManager.coinsCollected = 20;

		gameplayManager.ShowGameOverScreen();

		Assert.Equal("3", LevelControler.Instance.gameOverStarsCollectedText.text);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelStars_0_0"));
		Assert.Equal(350, PlayerPrefs.GetInt("LevelPoints_0_0"));
		Assert.Equal(0, GlobalVariables.levelStars[0][1]);
		Assert.Equal(coinsBefore + 20, PlayerPrefs.GetInt("Coins"));
	}
}
