/*
 * Holds a level's gameplay state and its game-over entry point, plus helpers that format points
 * and recount the player's stars.
 */
using System.Globalization;
using UnityEngine;

public partial class GameplayManager : MonoBehaviour
{
	public int gameMode;
	public int score;
	public int coinsCollected;
	public int starFillPrice;
	public float stepSpeed = 1f;
	public MenuManager menuManager;
	public GameObject hiddenObjectsHolder;
	public GameObject cardGamePanelHolder;
	public HiddenObject[] listOfAllHiddenObjects;
	public string[] listOfGameplays = { "", "", "", "", "", "", "HiddenObjects", "HiddenObjectsZoom", "Mosaic", "CardGame", "Story" };

	public void ShowGameOverScreen()
	{
		StartCoroutine(ShowGameOverScreenAfterDelay());
	}

	/// <summary>
	/// Groups thousands with commas in every culture, so 1234567 gives "1,234,567".
	/// </summary>
	private string FormatPointsText(int points)
	{
		return points.ToString("N0", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Starts from zero and adds only positive entries, so -1 entries are skipped; for example, {3,
	/// 0, -1} counts 3.
	/// </summary>
	private void SetNewTotalNumberOfStars()
	{
		GlobalVariables.totalPlayerStars = 0;
		foreach (int[] worldStars in GlobalVariables.levelStars)
		{
			foreach (int stars in worldStars)
			{
				if (stars > 0)
				{
					GlobalVariables.totalPlayerStars += stars;
				}
			}
		}
	}
}
