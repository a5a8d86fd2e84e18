/*
 * Holds references to the objects of the level-finished screen, which are filled in by whoever
 * builds the scene. The newest controller is reached through Instance.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LevelControler : MonoBehaviour
{
	public static LevelControler Instance;

	public GameObject coinsAndStarsHolder;
	public GameObject starsHolder;
	public GameObject starsNumberHolder;
	public GameObject storyGameplayTrophyHolder;
	public GameObject pointsToNextStarHolder;
	public GameObject arrowGameObject;
	public GameObject gameOverPanel;
	public GameObject mosaicGamePanelHolder;
	public GameObject finishContinueButton;
	public GameObject finishHomeButton;
	public GameObject finishReplayButton;
	public GameObject fillStarInterfaceHolder;
	public TextMeshProUGUI collectedCoinsText;
	public TextMeshProUGUI pointsLeftForNextStar;
	public TextMeshProUGUI gameOverStarsCollectedText;
	public TextMeshProUGUI levelFinishedFillStarPriceText;
	/// <summary>
	/// Each array has five slots, one per star, and exists before any caller fills it.
	/// </summary>
	public Image[] levelFinishedStars = new Image[5];
	public GameObject[] levelStarFinishParticles = new GameObject[5];

	private void Awake()
	{
		// This is set on Awake, so the most recently added controller wins.
		Instance = this;
	}
}
