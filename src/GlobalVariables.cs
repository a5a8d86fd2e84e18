/*
 * Keeps the game's shared state in static fields. These are fixed tables of star thresholds,
 * prices and level types, plus per-level stars and points that are saved to PlayerPrefs. Awake
 * sizes the star and point tables from levelTypes, so they stay null until a GlobalVariables
 * component is added, and adding another one resets all progress. The instance methods log
 * analytics events and save the tables and the story lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class GlobalVariables : MonoBehaviour
{
	public static GlobalVariables globalVariables;

	public static int[] starValuesLevel1 = { 100, 200, 300, 400, 500 };
	public static int[] starValuesLevel2 = { 150, 300, 450, 600, 750 };
	public static int[] starValuesLevel3 = { 200, 400, 600, 800, 1000 };
	public static int[] starValuesLevel4 = { 250, 500, 750, 1000, 1250 };
	public static int[] starValuesLevel5 = { 300, 600, 900, 1200, 1500 };
	public static int[] fillStarPrices = { 10, 20, 30, 40, 50 };
	public static int[] worldRequirements = { 0, 9, 21 };
	/// <summary>
	/// Holds one list per world, each entry a level's gameplay type that indexes
	/// GameplayManager.listOfGameplays; here there are three worlds of four levels.
	/// </summary>
	public static List<int>[] levelTypes = { new List<int> { 6, 8, 9, 10 }, new List<int> { 7, 9, 8, 10 }, new List<int> { 6, 7, 8, 10 } };
	public static int[][] levelStarsDifficulty = { new int[] { 0, 0, 1, 1 }, new int[] { 1, 2, 2, 3 }, new int[] { 3, 4, 4, 4 } };

	public static int[][] levelStars;
	public static int[][] levelPoints;
	public static int totalPlayerStars;
	public static int selectedWorld;
	public static int selectedLevel;
	public static string worldLevelUnlock = string.Empty;
	public static int coins;
	public static bool oneLevelFinished;
	public static bool firstStoryCompleted;
	public static bool hasInapps = false;
	public static List<string> storyLocations = new List<string>();
	public static List<string> choiceXmlNames = new List<string>();
	public static List<string> conditions = new List<string>();
	public static int lastPlayedStoryWorld;
	public static int lastPlayedStoryLevel;

	private void Awake()
	{
		globalVariables = this;
		levelStars = new int[levelTypes.Length][];
		levelPoints = new int[levelTypes.Length][];
		for (int world = 0; world < levelTypes.Length; world++)
		{
			levelStars[world] = new int[levelTypes[world].Count];
			levelPoints[world] = new int[levelTypes[world].Count];
			for (int level = 0; level < levelTypes[world].Count; level++)
			{
				// Every level starts at -1 stars except world 0, level 0, which is set to 0 below;
				// points all start at 0.
				levelStars[world][level] = -1;
			}
		}
		levelStars[0][0] = 0;
	}

	public void FlurryEvent(string eventName, string parameterName, string parameterValue)
	{
		Flurry.LogEvent(eventName, new Dictionary<string, string> { { parameterName, parameterValue } });
	}

	public void LevelUnlockedFlurryEvent(string eventName, string world, string level)
	{
		Flurry.LogEvent(eventName, new Dictionary<string, string> { { "World", world }, { "Level", level } });
	}

	public void SaveLevelPointsAndStarsToPrefs()
	{
		for (int world = 0; world < levelStars.Length; world++)
		{
			for (int level = 0; level < levelStars[world].Length; level++)
			{
				// Keys take the form "LevelPoints_1_2" for world 1, level 2, and Program reads
				// them back in the same form.
				PlayerPrefs.SetInt("LevelPoints_" + world + "_" + level, levelPoints[world][level]);
				PlayerPrefs.SetInt("LevelStars_" + world + "_" + level, levelStars[world][level]);
			}
		}
		PlayerPrefs.Save();
	}

	public void SaveStoryLocationsAndXmls()
	{
		// Lists are joined with "#", so {a, b} is stored as "a#b" and an empty list as an empty
		// string.
		PlayerPrefs.SetString("StoryLocations", string.Join("#", storyLocations));
		PlayerPrefs.SetString("ChoiceXmlNames", string.Join("#", choiceXmlNames));
	}

	public void SaveConditions()
	{
		PlayerPrefs.SetString("Conditions", string.Join("#", conditions));
	}
}
