/*
 * Drives the game from the command line. Each argument "world,level,score,coins" loads that level,
 * sets the score and coins, shows the game-over screen and prints what it displayed and saved.
 * With no arguments it plays "0,0,350,20". One Game serves every play, so stars, coins and saved
 * values carry over from one play to the next.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Program
{
	public static void Main(string[] args)
	{
		Game game = new Game();
		foreach (string play in args.Length > 0 ? args : new[] { "0,0,350,20" })
		{
			// A field that is not a number throws FormatException, fewer than four fields throw
			// IndexOutOfRangeException, and extra fields are ignored.
			int[] numbers = play.Split(',').Select(int.Parse).ToArray();
			int world = numbers[0];
			int level = numbers[1];
			Console.WriteLine("Play world " + world + ", level " + level + ": score " + numbers[2] + ", coins " + numbers[3]);
			GameplayManager gameplayManager = game.LoadLevel(world, level);
			gameplayManager.score = numbers[2];
			gameplayManager.coinsCollected = numbers[3];
			// StartCoroutine here runs the whole routine before it returns, so the lines below
			// read its final state.
			gameplayManager.ShowGameOverScreen();

			// Instance is this play's controller, because each LoadLevel adds a new one whose
			// Awake replaces it.
			LevelControler screen = LevelControler.Instance;
			Console.WriteLine("  screen: stars " + screen.gameOverStarsCollectedText.text + ", points left " + screen.pointsLeftForNextStar.text + ", coins " + screen.collectedCoinsText.text);
			Console.WriteLine("  star fills: " + string.Join(" ", screen.levelFinishedStars.Select(star => star.fillAmount.ToString("0.00", CultureInfo.InvariantCulture))));
			GameObject[] buttons = { screen.finishContinueButton, screen.finishHomeButton, screen.finishReplayButton };
			Console.WriteLine("  buttons: " + string.Join(" ", buttons.Where(button => button.activeSelf).Select(button => button.name + " x " + button.GetComponent<RectTransform>().anchoredPosition.x)));
			Console.WriteLine("  fill-star offer: " + (screen.fillStarInterfaceHolder.activeSelf ? screen.levelFinishedFillStarPriceText.text + " coins" : "none"));
			// For example, world 1, level 2 gives "_1_2", the suffix that
			// SaveLevelPointsAndStarsToPrefs writes.
			string key = "_" + world + "_" + level;
			string nextLevelStars = level + 1 < GlobalVariables.levelStars[world].Length ? GlobalVariables.levelStars[world][level + 1].ToString() : "none";
			Console.WriteLine("  saved: stars " + PlayerPrefs.GetInt("LevelStars" + key) + ", points " + PlayerPrefs.GetInt("LevelPoints" + key) + ", next level stars " + nextLevelStars + ", unlock " + GlobalVariables.worldLevelUnlock + ", total stars " + GlobalVariables.totalPlayerStars + ", coins " + PlayerPrefs.GetInt("Coins"));
		}
	}
}
