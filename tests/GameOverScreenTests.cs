/*
 * Tests drive GameplayManager.ShowGameOverScreen after Game.LoadLevel, then read the results from
 * three places: LevelControler.Instance's widgets, GlobalVariables' static progress, and
 * PlayerPrefs. Every test shares that static state, which is why the assembly turns off parallel
 * test runs. Each job test first seeds the state through Load so that one case can't leak into the
 * next.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameOverScreenTests
{
	[Fact]
	public void FirstPlayEarnsStarsOpensNextLevelAndSavesCoins()
	{
		Game game = new Game();
		// The coin total is read before the level loads, so the assertion checks only the 20 coins
		// this run adds, whatever earlier tests left behind.
		int coinsBefore = PlayerPrefs.GetInt("Coins");
		GameplayManager gameplayManager = game.LoadLevel(0, 0);
		gameplayManager.score = 350;
		gameplayManager.coinsCollected = 20;

		gameplayManager.ShowGameOverScreen();

		Assert.Equal("3", LevelControler.Instance.gameOverStarsCollectedText.text);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelStars_0_0"));
		Assert.Equal(350, PlayerPrefs.GetInt("LevelPoints_0_0"));
		// A value of 0 means the next level is open with no stars yet;
		// ThreeStarsOpenNextLevelAndShowContinue expects -1 while it stays closed.
		Assert.Equal(0, GlobalVariables.levelStars[0][1]);
		Assert.Equal(coinsBefore + 20, PlayerPrefs.GetInt("Coins"));
	}
}

public class GameOverScreenJobTests
{
	/// <summary>
	/// Seeds stars, points, the unlock string and coins for one level before loading it, so each
	/// case starts from known progress instead of whatever the previous test saved.
	/// </summary>
	private static GameplayManager Load(int world, int level, int oldStars, int points, int score)
	{
		Game game = new Game();
		GlobalVariables.levelStars[world][level] = oldStars;
		GlobalVariables.levelPoints[world][level] = points;
		GlobalVariables.worldLevelUnlock = string.Empty;
		GlobalVariables.coins = 0;
		GameplayManager gameplayManager = game.LoadLevel(world, level);
		gameplayManager.score = score;
		return gameplayManager;
	}

	[Theory]
	[InlineData(5, true)]
	[InlineData(3, false)]
	public void ReplayWithoutNewStarKeepsStarsAddsPointsAndOffersFillWhenCoinsCover(int coinsCollected, bool offerShown)
	{
		// Stored 350 plus score 40 gives the expected 390 points, three stars still, and "10"
		// points left, which puts the next star at 400.
		GameplayManager gameplayManager = Load(0, 0, 3, 350, 40);
		gameplayManager.coinsCollected = coinsCollected;

		gameplayManager.ShowGameOverScreen();

		LevelControler screen = LevelControler.Instance;
		Assert.Equal("3", screen.gameOverStarsCollectedText.text);
		Assert.Equal("10", screen.pointsLeftForNextStar.text);
		Assert.Equal(390, PlayerPrefs.GetInt("LevelPoints_0_0"));
		Assert.Equal(3, PlayerPrefs.GetInt("LevelStars_0_0"));
		// The fill offer, priced at 4, is expected with 5 collected coins and not with 3.
		Assert.Equal(offerShown, screen.fillStarInterfaceHolder.activeSelf);
		if (offerShown)
		{
			Assert.Equal("4", screen.levelFinishedFillStarPriceText.text);
		}
	}

	[Theory]
	[InlineData(150, false)]
	[InlineData(350, true)]
	public void ThreeStarsOpenNextLevelAndShowContinue(int score, bool opens)
	{
		GameplayManager gameplayManager = Load(0, 0, 0, 0, score);

		gameplayManager.ShowGameOverScreen();

		LevelControler screen = LevelControler.Instance;
		Assert.Equal(opens ? 0 : -1, GlobalVariables.levelStars[0][1]);
		// Opening level 1 is expected to set the unlock string to "0_0#1_1"; a score of 150 leaves
		// it empty and level 1 at -1.
		Assert.Equal(opens ? "0_0#1_1" : string.Empty, GlobalVariables.worldLevelUnlock);
		Assert.Equal(opens, screen.finishContinueButton.activeSelf);
		Assert.True(screen.finishHomeButton.activeSelf);
		Assert.True(screen.finishReplayButton.activeSelf);
		// The home and replay buttons are expected to sit 800 units from centre when Continue
		// shows and 600 when it doesn't.
		Assert.Equal(opens ? -800f : -600f, screen.finishHomeButton.GetComponent<RectTransform>().anchoredPosition.x);
		Assert.Equal(opens ? 800f : 600f, screen.finishReplayButton.GetComponent<RectTransform>().anchoredPosition.x);
	}

	[Theory]
	[InlineData(1, false)]
	[InlineData(2, true)]
	public void StarsReachingNextWorldRequirementOpenItAndShowContinueOnLastLevel(int starsOnOtherLevels, bool opens)
	{
		// Level 3 is played in game mode 9 at score 450; the other three levels of world 0 get 1
		// or 2 stars each, and only 2 each is expected to open world 1's first level.
		GameplayManager gameplayManager = Load(0, 3, 0, 0, 450);
		gameplayManager.gameMode = 9;
		GlobalVariables.levelStars[0][0] = starsOnOtherLevels;
		GlobalVariables.levelStars[0][1] = starsOnOtherLevels;
		GlobalVariables.levelStars[0][2] = starsOnOtherLevels;

		gameplayManager.ShowGameOverScreen();

		Assert.Equal(opens ? 0 : -1, GlobalVariables.levelStars[1][0]);
		Assert.Equal(opens ? "1_1#0_1" : string.Empty, GlobalVariables.worldLevelUnlock);
		Assert.Equal(opens, LevelControler.Instance.finishContinueButton.activeSelf);
	}

	[Theory]
	[InlineData(0, 0, 600, 600)]
	[InlineData(5, 500, 100, 500)]
	public void FiveStarsShowFiveAndHideNextStarHint(int oldStars, int storedPoints, int score, int points)
	{
		// In the second case the level already has 5 stars and 500 points; a replay scoring 100 is
		// expected to keep the points at 500, not add to 600.
		GameplayManager gameplayManager = Load(0, 0, oldStars, storedPoints, score);

		gameplayManager.ShowGameOverScreen();

		LevelControler screen = LevelControler.Instance;
		Assert.Equal("5", screen.gameOverStarsCollectedText.text);
		Assert.False(screen.pointsToNextStarHolder.activeSelf);
		Assert.False(screen.arrowGameObject.activeSelf);
		Assert.Equal(points, GlobalVariables.levelPoints[0][0]);
	}

	[Theory]
	[InlineData(0, 0, 4, "50")]
	[InlineData(0, 2, 3, "150")]
	[InlineData(1, 1, 2, "150")]
	[InlineData(2, 0, 1, "50")]
	[InlineData(2, 1, 1, "150")]
	public void StarTableFollowsLevelDifficulty(int world, int level, int stars, string pointsLeft)
	{
		// The same score of 450 is expected to earn 4, 3, 2 or 1 stars depending on the level,
		// with "50" or "150" points left for the next star.
		GameplayManager gameplayManager = Load(world, level, 0, 0, 450);

		gameplayManager.ShowGameOverScreen();

		Assert.Equal(stars.ToString(), LevelControler.Instance.gameOverStarsCollectedText.text);
		Assert.Equal(pointsLeft, LevelControler.Instance.pointsLeftForNextStar.text);
		Assert.Equal(stars, GlobalVariables.levelStars[world][level]);
	}

	[Theory]
	[InlineData("Harbour", 1)]
	[InlineData("", 0)]
	public void StoryLevelHidesStarsSavesStoryProgressAndShowsContinueAndHome(string nextStoryLocation, int appended)
	{
		int locationsBefore = GlobalVariables.storyLocations.Count;
		// World 1, level 3 is expected to play as a story level. A non-empty next location appends
		// one entry to both story lists, and an empty one appends nothing.
		GameplayManager gameplayManager = Load(1, 3, 0, 0, 300);
		StoryManager.Instance.nextStoryLocation = nextStoryLocation;
		StoryManager.Instance.nextStoryXml = nextStoryLocation + "Choices";

		gameplayManager.ShowGameOverScreen();

		LevelControler screen = LevelControler.Instance;
		Assert.False(screen.coinsAndStarsHolder.activeSelf);
		Assert.False(screen.starsHolder.activeSelf);
		Assert.False(screen.starsNumberHolder.activeSelf);
		Assert.False(screen.storyGameplayTrophyHolder.activeSelf);
		Assert.Equal(locationsBefore + appended, GlobalVariables.storyLocations.Count);
		Assert.Equal(locationsBefore + appended, GlobalVariables.choiceXmlNames.Count);
		// Both lists are expected to be saved to PlayerPrefs joined with "#".
		Assert.Equal(string.Join("#", GlobalVariables.storyLocations), PlayerPrefs.GetString("StoryLocations"));
		Assert.Equal(string.Join("#", GlobalVariables.choiceXmlNames), PlayerPrefs.GetString("ChoiceXmlNames"));
		Assert.Equal(1, PlayerPrefs.GetInt("LastPlayedStoryWorld"));
		Assert.Equal(3, PlayerPrefs.GetInt("LastPlayedStoryLevel"));
		Assert.True(screen.finishContinueButton.activeSelf);
		Assert.True(screen.finishHomeButton.activeSelf);
		Assert.False(screen.finishReplayButton.activeSelf);
	}

	/// <summary>
	/// Each row pairs a level with the game mode the test expects that level to load in.
	/// </summary>
	[Theory]
	[InlineData(0, 0, 6)]
	[InlineData(0, 1, 8)]
	[InlineData(0, 2, 9)]
	public void GameModeHidesItsPanels(int world, int level, int gameMode)
	{
		GameplayManager gameplayManager = Load(world, level, 0, 0, 100);

		gameplayManager.ShowGameOverScreen();

		Assert.Equal(gameMode != 6, gameplayManager.hiddenObjectsHolder.activeSelf);
		// Only mode 6 is expected to switch the menu canvas to camera space and widen the main
		// camera to full width, instead of 0.75.
		Assert.Equal(gameMode == 6 ? RenderMode.ScreenSpaceCamera : RenderMode.ScreenSpaceOverlay, gameplayManager.menuManager.GetComponent<Canvas>().renderMode);
		Assert.Equal(gameMode == 6 ? 1f : 0.75f, Camera.main.rect.size.x);
		Assert.All(gameplayManager.listOfAllHiddenObjects, hiddenObject => Assert.False(hiddenObject.soundIdle.isPlaying));
		Assert.Equal(gameMode != 8, LevelControler.Instance.mosaicGamePanelHolder.activeSelf);
		Assert.Equal(gameMode != 9, gameplayManager.cardGamePanelHolder.activeSelf);
	}
}
