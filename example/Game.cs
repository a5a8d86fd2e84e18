/*
 * Builds, outside Unity, the objects a new game and each level scene need, and fills in each
 * component's public fields as a loaded scene would. The constructor adds GlobalVariables, whose
 * Awake sets up the per-level star and point tables, so a Game must exist before any level is
 * loaded. LoadLevel sets the chosen world and level, then adds the level controller, sound and
 * story managers, canvas, camera and GameplayManager. It returns that manager for the caller to
 * set up and run. Each call adds a fresh set of objects, and the singletons are set in Awake, so
 * the newest level's components replace the previous ones as Instance.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Plays Unity's part: a new game's GlobalVariables object, then each level's scene as loading it would make it.
public class Game
{
	public Game()
	{
		new GameObject("GlobalVariables").AddComponent<GlobalVariables>();
	}

	public GameplayManager LoadLevel(int world, int level)
	{
		// These are set before any component below is added, so every Awake that AddComponent runs
		// already sees the chosen level.
		GlobalVariables.selectedWorld = world;
		GlobalVariables.selectedLevel = level;

		LevelControler levelControler = new GameObject("LevelControler").AddComponent<LevelControler>();
		levelControler.coinsAndStarsHolder = new GameObject("CoinsAndStarsHolder");
		levelControler.starsHolder = new GameObject("StarsHolder");
		levelControler.starsNumberHolder = new GameObject("StarsNumberHolder");
		levelControler.storyGameplayTrophyHolder = new GameObject("StoryGameplayTrophyHolder");
		levelControler.pointsToNextStarHolder = new GameObject("PointsToNextStarHolder");
		levelControler.arrowGameObject = new GameObject("Arrow");
		levelControler.mosaicGamePanelHolder = new GameObject("MosaicGamePanel");
		// Objects made through Hidden start inactive, so activeSelf is false until something
		// activates them.
		levelControler.gameOverPanel = Hidden("GameOverPanel");
		levelControler.fillStarInterfaceHolder = Hidden("FillStarInterface");
		// The three finish buttons share y -400: continue sits at x 0, home at -800 and replay at
		// 800.
		levelControler.finishContinueButton = Button("FinishContinueButton", 0f);
		levelControler.finishHomeButton = Button("FinishHomeButton", -800f);
		levelControler.finishReplayButton = Button("FinishReplayButton", 800f);
		levelControler.collectedCoinsText = new GameObject("CollectedCoinsText").AddComponent<TextMeshProUGUI>();
		levelControler.pointsLeftForNextStar = new GameObject("PointsLeftForNextStar").AddComponent<TextMeshProUGUI>();
		levelControler.gameOverStarsCollectedText = new GameObject("GameOverStarsCollectedText").AddComponent<TextMeshProUGUI>();
		levelControler.levelFinishedFillStarPriceText = new GameObject("FillStarPriceText").AddComponent<TextMeshProUGUI>();
		// This makes five slots to match the fixed-size arrays in LevelControler; a sixth index
		// would throw IndexOutOfRangeException.
		for (int i = 0; i < 5; i++)
		{
			levelControler.levelFinishedStars[i] = new GameObject("Star" + i).AddComponent<Image>();
			levelControler.levelStarFinishParticles[i] = Hidden("StarParticles" + i);
		}

		SoundManager soundManager = new GameObject("SoundManager").AddComponent<SoundManager>();
		soundManager.levelFinished = soundManager.gameObject.AddComponent<AudioSource>();
		soundManager.winStar = soundManager.gameObject.AddComponent<AudioSource>();
		soundManager.buttonArriveLevelFinish = soundManager.gameObject.AddComponent<AudioSource>();
		new GameObject("StoryManager").AddComponent<StoryManager>();

		GameObject canvas = new GameObject("Canvas");
		canvas.AddComponent<Canvas>();
		new GameObject("GameplayPanel").transform.SetParent(canvas.transform);
		new GameObject("SceneHolder");
		// The camera covers the left three quarters of the screen: origin (0, 0), width 0.75, full
		// height.
		Camera.main = new GameObject("Main Camera").AddComponent<Camera>();
		Camera.main.rect = new Rect(new Vector2(0f, 0f), new Vector2(0.75f, 1f));

		GameplayManager gameplayManager = new GameObject("GameplayManager").AddComponent<GameplayManager>();
		// For example, world 0, level 0 gives 6, which picks "HiddenObjects" in listOfGameplays; a
		// world past 2 or a level past 3 throws.
		gameplayManager.gameMode = GlobalVariables.levelTypes[world][level];
		// MenuManager goes on the canvas object itself rather than on a new GameObject.
		gameplayManager.menuManager = canvas.AddComponent<MenuManager>();
		gameplayManager.hiddenObjectsHolder = new GameObject("HiddenObjects");
		gameplayManager.listOfAllHiddenObjects = new HiddenObject[2];
		for (int i = 0; i < 2; i++)
		{
			HiddenObject hiddenObject = new GameObject("HiddenObject" + i).AddComponent<HiddenObject>();
			hiddenObject.transform.SetParent(gameplayManager.hiddenObjectsHolder.transform);
			hiddenObject.soundIdle = hiddenObject.gameObject.AddComponent<AudioSource>();
			// Each idle sound is left playing, so isPlaying stays true until
			// StopIdleSoundCoroutine stops it.
			hiddenObject.soundIdle.Play();
			gameplayManager.listOfAllHiddenObjects[i] = hiddenObject;
		}
		gameplayManager.cardGamePanelHolder = new GameObject("CardGamePanel");
		return gameplayManager;
	}

	/// <summary>
	/// Makes a named GameObject that starts inactive.
	/// </summary>
	private static GameObject Hidden(string name)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.SetActive(false);
		return gameObject;
	}

	/// <summary>
	/// Makes an inactive button at (x, -400). Adding the RectTransform replaces the plain
	/// Transform, so GetComponent&lt;RectTransform&gt; finds it later.
	/// </summary>
	private static GameObject Button(string name, float x)
	{
		GameObject button = Hidden(name);
		button.AddComponent<RectTransform>().anchoredPosition = new Vector2(x, -400f);
		return button;
	}
}
