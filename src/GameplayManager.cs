/*
 * Runs the end-of-level sequence as a coroutine. After a one-second pause it works out how many
 * stars the saved points plus this round's score earn and fills the result screen's star images.
 * It then animates the newly earned and partial stars, adds the score to the saved level points,
 * and stores stars, unlocks and coins through GlobalVariables and PlayerPrefs.
 * levelStarsDifficulty picks which of starValuesLevel1 to starValuesLevel5 supplies the cumulative
 * point thresholds, and the same star arithmetic is repeated for each of them. Two passes share
 * local state: the first, before the panel shows, sets starting fills, labels, newNumberOfStars
 * and pointsAlreadyCollectedForNextStar; the second animates from those values and only then
 * commits the points.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using TMPro;

public partial class GameplayManager : MonoBehaviour
{
	/// <summary>
	/// Coroutine, so it must be started with StartCoroutine. It reads the level chosen through
	/// GlobalVariables.selectedWorld and selectedLevel, plus this manager's score and
	/// coinsCollected fields. It writes the starFillPrice field, which the fill-star offer at the
	/// end reads.
	/// </summary>
	private IEnumerator ShowGameOverScreenAfterDelay()
	{
		// This pause runs before the result panel is built, so the final play frame stays on
		// screen for one second.
		yield return new WaitForSeconds(1f);
		// This value is read before anything below writes levelStars, so it is the star count held
		// before this round. It later decides whether any star is gained and which star image
		// holds partial progress.
		int oldNumberOfStars = GlobalVariables.levelStars[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel];
		int newNumberOfStars = 0;
		// step is reused by every fill loop in the second pass; each loop sets it before use.
		float step = 1f;
		// This holds the points already earned toward the first unfinished star, not the level's
		// total. It is 0 when the level has no saved points. The first pass sets it, and the
		// second pass animates from it and overwrites it.
		float pointsAlreadyCollectedForNextStar = 0f;
		// Mode 10 hides the coin, star and trophy widgets. It still runs the star maths below, so
		// points and stars are saved the same way as in the other modes.
		if (gameMode == 10)
		{
			LevelControler.Instance.coinsAndStarsHolder.SetActive(false);
			LevelControler.Instance.starsHolder.SetActive(false);
			LevelControler.Instance.starsNumberHolder.SetActive(false);
			LevelControler.Instance.storyGameplayTrophyHolder.SetActive(false);
			// Each fill step is the remaining span divided by 60 and multiplied by stepSpeed, so a
			// fill takes about 60 / stepSpeed frames. At 500 a single step covers more than the
			// whole span, so each fill loop ends after one frame.
			stepSpeed = 500f;
		}
		// This shows only the coins collected in this round; they are added to the saved total
		// near the end.
		LevelControler.Instance.collectedCoinsText.text = coinsCollected.ToString();
		// Stars already owned are drawn full. The star after them, at index oldNumberOfStars, gets
		// its partial fill below.
		for (int i = 0;i < oldNumberOfStars;i++)
		{
			LevelControler.Instance.levelFinishedStars[i].fillAmount = 1f;
		}
		// With five stars there is nothing left to fill. The else branch just shows "5" and hides
		// the next-star hint.
		if (oldNumberOfStars < 5)
		{
			// The difficulty value 0 to 4 selects which threshold array the case uses. Each array
			// holds cumulative totals, so star n is earned once the level's points reach element
			// n-1. A value outside 0 to 4 matches no case and leaves the star labels and fills
			// untouched.
			switch (GlobalVariables.levelStarsDifficulty[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel])
			{
			case 0:
			{
				// Progress toward the next star is the saved points minus the threshold of the
				// last star already owned. Example with thresholds {100,200,300,400,500}, saved
				// points 150 and one star: 150 - 100 = 50. With no stars the whole saved total
				// counts.
				if (GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] > 0)
				{
					if (oldNumberOfStars > 0)
					{
						pointsAlreadyCollectedForNextStar = GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] - GlobalVariables.starValuesLevel1[oldNumberOfStars - 1];
					}
					else
					{
						pointsAlreadyCollectedForNextStar = GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel];
					}
				}
				if (oldNumberOfStars > 0)
				{
					// The partial fill divides by the width of the next star's band. Continuing
					// the example: 50 / (200 - 100) = 0.5, so the second star shows half full.
					LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount = pointsAlreadyCollectedForNextStar / (GlobalVariables.starValuesLevel1[oldNumberOfStars] - GlobalVariables.starValuesLevel1[oldNumberOfStars - 1]);
				}
				else
				{
					// With no stars owned the first band starts at zero, so the divisor is just
					// the first threshold.
					LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount = pointsAlreadyCollectedForNextStar / GlobalVariables.starValuesLevel1[oldNumberOfStars];
				}
				// This counts every threshold that the saved points plus this round's score reach.
				// With ascending thresholds that equals the star count after this round. Example:
				// 150 + 120 = 270 reaches 100 and 200, giving 2.
				for (int k = 0; k < GlobalVariables.starValuesLevel1.Length; k++)
				{
					if (GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] + score >= GlobalVariables.starValuesLevel1[k])
					{
						newNumberOfStars++;
					}
				}
				// There are three outcomes: a star gained but still below five, all five reached,
				// or no gain. In the no-gain case newNumberOfStars can also be lower than
				// oldNumberOfStars, and the label still shows the old count.
				if (newNumberOfStars > oldNumberOfStars && newNumberOfStars < 5)
				{
					// The points still needed are measured against the threshold of the star after
					// the new count. Example: 300 - 150 - 120 = 30.
					LevelControler.Instance.pointsLeftForNextStar.text = FormatPointsText(GlobalVariables.starValuesLevel1[newNumberOfStars] - GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] - score);
					LevelControler.Instance.gameOverStarsCollectedText.text = newNumberOfStars.ToString();
				}
				else if (newNumberOfStars == 5)
				{
					// At five stars there is no next target, so the points hint and its arrow are
					// hidden.
					LevelControler.Instance.pointsToNextStarHolder.SetActive(false);
					LevelControler.Instance.arrowGameObject.SetActive(false);
					LevelControler.Instance.gameOverStarsCollectedText.text = "5";
					// This reports the five-star result under the name of the current game mode
					// taken from listOfGameplays.
					GlobalVariables.globalVariables.FlurryEvent("FiveStarsOnGameplay", "Gameplay", listOfGameplays[gameMode]);
				}
				else
				{
					// Without a new star, the hint measures against the threshold of the star
					// after the old count, using the combined total.
					LevelControler.Instance.pointsLeftForNextStar.text = FormatPointsText(GlobalVariables.starValuesLevel1[oldNumberOfStars] - GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] - score);
					LevelControler.Instance.gameOverStarsCollectedText.text = oldNumberOfStars.ToString();
				}
				break;
			}
			// Same first-pass star arithmetic as difficulty 0, using starValuesLevel2 as the
			// thresholds.
			case 1:
			{
				if (GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] > 0)
				{
					if (oldNumberOfStars > 0)
					{
						pointsAlreadyCollectedForNextStar = GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] - GlobalVariables.starValuesLevel2[oldNumberOfStars - 1];
					}
					else
					{
						pointsAlreadyCollectedForNextStar = GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel];
					}
				}
				if (oldNumberOfStars > 0)
				{
					LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount = pointsAlreadyCollectedForNextStar / (GlobalVariables.starValuesLevel2[oldNumberOfStars] - GlobalVariables.starValuesLevel2[oldNumberOfStars - 1]);
				}
				else
				{
					LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount = pointsAlreadyCollectedForNextStar / GlobalVariables.starValuesLevel2[oldNumberOfStars];
				}
				for (int k = 0; k < GlobalVariables.starValuesLevel2.Length; k++)
				{
					if (GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] + score >= GlobalVariables.starValuesLevel2[k])
					{
						newNumberOfStars++;
					}
				}
				// Same three outcomes as difficulty 0, measured on starValuesLevel2.
				if (newNumberOfStars > oldNumberOfStars && newNumberOfStars < 5)
				{
					LevelControler.Instance.pointsLeftForNextStar.text = FormatPointsText(GlobalVariables.starValuesLevel2[newNumberOfStars] - GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] - score);
					LevelControler.Instance.gameOverStarsCollectedText.text = newNumberOfStars.ToString();
				}
				else if (newNumberOfStars == 5)
				{
					LevelControler.Instance.pointsToNextStarHolder.SetActive(false);
					LevelControler.Instance.arrowGameObject.SetActive(false);
					LevelControler.Instance.gameOverStarsCollectedText.text = "5";
					GlobalVariables.globalVariables.FlurryEvent("FiveStarsOnGameplay", "Gameplay", listOfGameplays[gameMode]);
				}
				else
				{
					LevelControler.Instance.pointsLeftForNextStar.text = FormatPointsText(GlobalVariables.starValuesLevel2[oldNumberOfStars] - GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] - score);
					LevelControler.Instance.gameOverStarsCollectedText.text = oldNumberOfStars.ToString();
				}
				break;
			}
			// Same first-pass star arithmetic as difficulty 0, using starValuesLevel3 as the
			// thresholds.
			case 2:
			{
				if (GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] > 0)
				{
					if (oldNumberOfStars > 0)
					{
						pointsAlreadyCollectedForNextStar = GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] - GlobalVariables.starValuesLevel3[oldNumberOfStars - 1];
					}
					else
					{
						pointsAlreadyCollectedForNextStar = GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel];
					}
				}
				if (oldNumberOfStars > 0)
				{
					LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount = pointsAlreadyCollectedForNextStar / (GlobalVariables.starValuesLevel3[oldNumberOfStars] - GlobalVariables.starValuesLevel3[oldNumberOfStars - 1]);
				}
				else
				{
					LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount = pointsAlreadyCollectedForNextStar / GlobalVariables.starValuesLevel3[oldNumberOfStars];
				}
				for (int k = 0; k < GlobalVariables.starValuesLevel3.Length; k++)
				{
					if (GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] + score >= GlobalVariables.starValuesLevel3[k])
					{
						newNumberOfStars++;
					}
				}
				// Same three outcomes as difficulty 0, measured on starValuesLevel3.
				if (newNumberOfStars > oldNumberOfStars && newNumberOfStars < 5)
				{
					LevelControler.Instance.pointsLeftForNextStar.text = FormatPointsText(GlobalVariables.starValuesLevel3[newNumberOfStars] - GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] - score);
					LevelControler.Instance.gameOverStarsCollectedText.text = newNumberOfStars.ToString();
				}
				else if (newNumberOfStars == 5)
				{
					LevelControler.Instance.pointsToNextStarHolder.SetActive(false);
					LevelControler.Instance.arrowGameObject.SetActive(false);
					LevelControler.Instance.gameOverStarsCollectedText.text = "5";
					GlobalVariables.globalVariables.FlurryEvent("FiveStarsOnGameplay", "Gameplay", listOfGameplays[gameMode]);
				}
				else
				{
					LevelControler.Instance.pointsLeftForNextStar.text = FormatPointsText(GlobalVariables.starValuesLevel3[oldNumberOfStars] - GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] - score);
					LevelControler.Instance.gameOverStarsCollectedText.text = oldNumberOfStars.ToString();
				}
				break;
			}
			// Same first-pass star arithmetic as difficulty 0, using starValuesLevel4 as the
			// thresholds.
			case 3:
			{
				if (GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] > 0)
				{
					if (oldNumberOfStars > 0)
					{
						pointsAlreadyCollectedForNextStar = GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] - GlobalVariables.starValuesLevel4[oldNumberOfStars - 1];
					}
					else
					{
						pointsAlreadyCollectedForNextStar = GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel];
					}
				}
				if (oldNumberOfStars > 0)
				{
					LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount = pointsAlreadyCollectedForNextStar / (GlobalVariables.starValuesLevel4[oldNumberOfStars] - GlobalVariables.starValuesLevel4[oldNumberOfStars - 1]);
				}
				else
				{
					LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount = pointsAlreadyCollectedForNextStar / GlobalVariables.starValuesLevel4[oldNumberOfStars];
				}
				for (int k = 0; k < GlobalVariables.starValuesLevel4.Length; k++)
				{
					if (GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] + score >= GlobalVariables.starValuesLevel4[k])
					{
						newNumberOfStars++;
					}
				}
				// Same three outcomes as difficulty 0, measured on starValuesLevel4.
				if (newNumberOfStars > oldNumberOfStars && newNumberOfStars < 5)
				{
					LevelControler.Instance.pointsLeftForNextStar.text = FormatPointsText(GlobalVariables.starValuesLevel4[newNumberOfStars] - GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] - score);
					LevelControler.Instance.gameOverStarsCollectedText.text = newNumberOfStars.ToString();
				}
				else if (newNumberOfStars == 5)
				{
					LevelControler.Instance.pointsToNextStarHolder.SetActive(false);
					LevelControler.Instance.arrowGameObject.SetActive(false);
					LevelControler.Instance.gameOverStarsCollectedText.text = "5";
					GlobalVariables.globalVariables.FlurryEvent("FiveStarsOnGameplay", "Gameplay", listOfGameplays[gameMode]);
				}
				else
				{
					LevelControler.Instance.pointsLeftForNextStar.text = FormatPointsText(GlobalVariables.starValuesLevel4[oldNumberOfStars] - GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] - score);
					LevelControler.Instance.gameOverStarsCollectedText.text = oldNumberOfStars.ToString();
				}
				break;
			}
			// Same first-pass star arithmetic as difficulty 0, using starValuesLevel5 as the
			// thresholds.
			case 4:
			{
				if (GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] > 0)
				{
					if (oldNumberOfStars > 0)
					{
						pointsAlreadyCollectedForNextStar = GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] - GlobalVariables.starValuesLevel5[oldNumberOfStars - 1];
					}
					else
					{
						pointsAlreadyCollectedForNextStar = GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel];
					}
				}
				if (oldNumberOfStars > 0)
				{
					LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount = pointsAlreadyCollectedForNextStar / (GlobalVariables.starValuesLevel5[oldNumberOfStars] - GlobalVariables.starValuesLevel5[oldNumberOfStars - 1]);
				}
				else
				{
					LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount = pointsAlreadyCollectedForNextStar / GlobalVariables.starValuesLevel5[oldNumberOfStars];
				}
				for (int k = 0; k < GlobalVariables.starValuesLevel5.Length; k++)
				{
					if (GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] + score >= GlobalVariables.starValuesLevel5[k])
					{
						newNumberOfStars++;
					}
				}
				// Same three outcomes as difficulty 0, measured on starValuesLevel5.
				if (newNumberOfStars > oldNumberOfStars && newNumberOfStars < 5)
				{
					LevelControler.Instance.pointsLeftForNextStar.text = FormatPointsText(GlobalVariables.starValuesLevel5[newNumberOfStars] - GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] - score);
					LevelControler.Instance.gameOverStarsCollectedText.text = newNumberOfStars.ToString();
				}
				else if (newNumberOfStars == 5)
				{
					LevelControler.Instance.pointsToNextStarHolder.SetActive(false);
					LevelControler.Instance.arrowGameObject.SetActive(false);
					LevelControler.Instance.gameOverStarsCollectedText.text = "5";
					GlobalVariables.globalVariables.FlurryEvent("FiveStarsOnGameplay", "Gameplay", listOfGameplays[gameMode]);
				}
				else
				{
					LevelControler.Instance.pointsLeftForNextStar.text = FormatPointsText(GlobalVariables.starValuesLevel5[oldNumberOfStars] - GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] - score);
					LevelControler.Instance.gameOverStarsCollectedText.text = oldNumberOfStars.ToString();
				}
				break;
			}
			}
		}
		else
		{
			// The level already has five stars, so no star maths or animation runs.
			// newNumberOfStars stays 0, and the second pass is skipped by the same check.
			LevelControler.Instance.gameOverStarsCollectedText.text = "5";
			LevelControler.Instance.pointsToNextStarHolder.SetActive(false);
			LevelControler.Instance.arrowGameObject.SetActive(false);
		}
		// The panel is shown only after its stars and labels have their starting values, so it
		// never appears with stale fills.
		menuManager.ShowMenu(LevelControler.Instance.gameOverPanel);
		menuManager.transform.Find("GameplayPanel").gameObject.SetActive(false);
		// GameObject.Find only returns active objects. The null check skips the scene holder when
		// it is absent or already hidden.
		if (GameObject.Find("SceneHolder") != null)
		{
			GameObject.Find("SceneHolder").SetActive(false);
		}
		// Any hidden object with an idle sound has that sound's coroutine stopped, so no sounds
		// keep playing over the result screen.
		if (hiddenObjectsHolder != null && listOfAllHiddenObjects.Length > 0)
		{
			for (int j = 0; j < listOfAllHiddenObjects.Length; j++)
			{
				if (listOfAllHiddenObjects[j].soundIdle != null)
				{
					listOfAllHiddenObjects[j].StopIdleSoundCoroutine();
				}
			}
		}
		// Modes 6 to 9 each hide their own play surface. Modes 6 and 7 also switch the menu canvas
		// to ScreenSpaceCamera, presumably because they changed it during play.
		if (gameMode == 6 || gameMode == 7)
		{
			hiddenObjectsHolder.SetActive(false);
			menuManager.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
			if (gameMode == 6)
			{
				// Mode 6 restores the main camera's viewport to the full screen: origin 0,0 and
				// size 1,1.
				Camera.main.rect = new Rect(new Vector2(0f, 0f), new Vector2(1f, 1f));
			}
		}
		else if (gameMode == 8)
		{
			LevelControler.Instance.mosaicGamePanelHolder.SetActive(false);
		}
		else if (gameMode == 9)
		{
			cardGamePanelHolder.SetActive(false);
		}
		// The finish sound starts while the panel appears. The wait below gives it time before the
		// star animation begins, and mode 10 waits only 0.3 seconds because its star UI is hidden.
		SoundManager.Instance.Play_LevelFinished();
		if (gameMode != 10)
		{
			yield return new WaitForSeconds(2.2f);
		}
		else
		{
			yield return new WaitForSeconds(0.3f);
		}
		// The second pass animates toward the totals found in the first pass and then commits
		// them. It uses the same difficulty switch, so the threshold array matches the one used
		// for the labels.
		if (oldNumberOfStars < 5)
		{
			switch (GlobalVariables.levelStarsDifficulty[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel])
			{
			case 0:
			{
				// When stars were gained, the loop runs one more time than the number of new
				// stars. Every iteration but the last fills one earned star to full. The last
				// iteration shows partial progress toward the following star.
				if (newNumberOfStars > oldNumberOfStars)
				{
					// startLoopCounter + i indexes the threshold of the star being filled.
					// Example: oldNumberOfStars 1 gives a counter of 0, so i = 1 targets
					// starValuesLevel1[1], the second star.
					int startLoopCounter = oldNumberOfStars - 1;
					for (int i = 1; i <= newNumberOfStars - oldNumberOfStars + 1; i++)
					{
						if (i < newNumberOfStars - oldNumberOfStars + 1)
						{
							if (oldNumberOfStars > 0)
							{
								// The step is the span from the current progress to the target
								// divided by 60 and scaled by stepSpeed. Example: (200 - 50) / 60
								// = 2.5 points per frame when stepSpeed is 1.
								step = (GlobalVariables.starValuesLevel1[startLoopCounter + i] - pointsAlreadyCollectedForNextStar) / 60f * stepSpeed;
								// Unity clamps Image.fillAmount to the 0 to 1 range, so raising
								// the progress past the band width just shows a full star until
								// the loop exits.
								while (GlobalVariables.starValuesLevel1[startLoopCounter + i] >= pointsAlreadyCollectedForNextStar)
								{
									LevelControler.Instance.levelFinishedStars[oldNumberOfStars + i - 1].fillAmount = pointsAlreadyCollectedForNextStar / (GlobalVariables.starValuesLevel1[startLoopCounter + i] - GlobalVariables.starValuesLevel1[startLoopCounter + i - 1]);
									pointsAlreadyCollectedForNextStar += step;
									// Waiting for Time.deltaTime seconds advances the animation
									// about one frame at a time.
									yield return new WaitForSeconds(Time.deltaTime);
								}
								// After the loop the star is set exactly to full, its particle
								// object is turned on, and the win-star sound plays, once per
								// earned star.
								LevelControler.Instance.levelFinishedStars[oldNumberOfStars + i - 1].fillAmount = 1f;
								LevelControler.Instance.levelStarFinishParticles[oldNumberOfStars + i - 1].SetActive(true);
								SoundManager.Instance.Play_WinStar();
							}
							else
							{
								// With no stars before this round, the first band starts at zero,
								// so the target and divisor are both starValuesLevel1[0].
								step = (GlobalVariables.starValuesLevel1[oldNumberOfStars] - pointsAlreadyCollectedForNextStar) / 60f * stepSpeed;
								while (GlobalVariables.starValuesLevel1[oldNumberOfStars] >= pointsAlreadyCollectedForNextStar)
								{
									LevelControler.Instance.levelFinishedStars[oldNumberOfStars + i - 1].fillAmount = pointsAlreadyCollectedForNextStar / GlobalVariables.starValuesLevel1[oldNumberOfStars];
									pointsAlreadyCollectedForNextStar += step;
									yield return new WaitForSeconds(Time.deltaTime);
								}
								LevelControler.Instance.levelFinishedStars[oldNumberOfStars + i - 1].fillAmount = 1f;
								LevelControler.Instance.levelStarFinishParticles[oldNumberOfStars + i - 1].SetActive(true);
								SoundManager.Instance.Play_WinStar();
							}
							// Each later band starts from zero progress, because its own fill is
							// measured from that band's lower threshold.
							pointsAlreadyCollectedForNextStar = 0f;
						}
						else if (newNumberOfStars < 5)
						{
							// The leftover progress for the partial star is the combined total
							// minus the last earned star's threshold. Example: 270 - 200 = 70.
							// levelPoints still holds the pre-round value here, because the score
							// is only added after the animation.
							pointsAlreadyCollectedForNextStar = GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] + score - GlobalVariables.starValuesLevel1[newNumberOfStars - 1];
							float tempCounter2 = 0f;
							// The fill-star price is the full price of that star reduced in
							// proportion to the progress already made, then truncated to an
							// integer. Example with a full price of 50: 50 - (int)(70 * 50 / 100)
							// = 50 - 35 = 15.
							starFillPrice = GlobalVariables.fillStarPrices[newNumberOfStars] - (int)(pointsAlreadyCollectedForNextStar * GlobalVariables.fillStarPrices[newNumberOfStars] / (GlobalVariables.starValuesLevel1[newNumberOfStars] - GlobalVariables.starValuesLevel1[newNumberOfStars - 1]));
							// This step spans only the leftover progress, so the partial fill
							// takes about 60 / stepSpeed frames whatever its size.
							step = pointsAlreadyCollectedForNextStar / 60f * stepSpeed;
							// The partial star is darkened by 0.2 on each colour channel, with
							// alpha unchanged, which marks it as not yet earned.
							Color tempColor2 = LevelControler.Instance.levelFinishedStars[newNumberOfStars].color;
							tempColor2 -= new Color(0.2f, 0.2f, 0.2f, 0f);
							LevelControler.Instance.levelFinishedStars[newNumberOfStars].color = tempColor2;
							// The fill rises from zero to leftover / band width. Example: 70 /
							// (300 - 200) stops near 0.7.
							while (tempCounter2 < pointsAlreadyCollectedForNextStar)
							{
								LevelControler.Instance.levelFinishedStars[newNumberOfStars].fillAmount = tempCounter2 / (GlobalVariables.starValuesLevel1[newNumberOfStars] - GlobalVariables.starValuesLevel1[newNumberOfStars - 1]);
								tempCounter2 += step;
								yield return new WaitForSeconds(Time.deltaTime);
							}
						}
						else
						{
							// At five stars there is no following star to show, so the final
							// iteration only resets the progress and leaves starFillPrice
							// unchanged.
							pointsAlreadyCollectedForNextStar = 0f;
						}
					}
				}
				else
				{
					// No star was gained, so only the current partial star animates. It starts at
					// its saved progress and is meant to rise by this round's score.
					step = (GlobalVariables.starValuesLevel1[oldNumberOfStars] - pointsAlreadyCollectedForNextStar) / 60f * stepSpeed;
					if (oldNumberOfStars > 0)
					{
						// The price shrinks with the combined progress of saved points plus score.
						// Example: full price 40, progress 50 + 20 = 70 of a 100-point band gives
						// 40 - (int)(70 * 40 / 100) = 40 - 28 = 12.
						starFillPrice = GlobalVariables.fillStarPrices[oldNumberOfStars] - (int)((pointsAlreadyCollectedForNextStar + score) * GlobalVariables.fillStarPrices[oldNumberOfStars] / (GlobalVariables.starValuesLevel1[oldNumberOfStars] - GlobalVariables.starValuesLevel1[oldNumberOfStars - 1]));
					}
					else
					{
						// With no stars owned, the band is the first threshold itself, so the
						// divisor is starValuesLevel1[0].
						starFillPrice = GlobalVariables.fillStarPrices[oldNumberOfStars] - (int)((pointsAlreadyCollectedForNextStar + score) * GlobalVariables.fillStarPrices[oldNumberOfStars] / GlobalVariables.starValuesLevel1[oldNumberOfStars]);
					}
					// The counter starts at the saved progress, so the animation continues from
					// the fill the first pass drew.
					float tempCounter2 = pointsAlreadyCollectedForNextStar;
					Color tempColor2 = LevelControler.Instance.levelFinishedStars[oldNumberOfStars].color;
					tempColor2 -= new Color(0.2f, 0.2f, 0.2f, 0f);
					LevelControler.Instance.levelFinishedStars[oldNumberOfStars].color = tempColor2;
					// The fill keeps rising while the counter is still within saved progress plus
					// score.
					while (pointsAlreadyCollectedForNextStar + score >= tempCounter2 || LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount >= 1f)
					{
						if (oldNumberOfStars > 0)
						{
							LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount = tempCounter2 / (GlobalVariables.starValuesLevel1[oldNumberOfStars] - GlobalVariables.starValuesLevel1[oldNumberOfStars - 1]);
						}
						else
						{
							LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount = tempCounter2 / GlobalVariables.starValuesLevel1[oldNumberOfStars];
						}
						tempCounter2 += step;
						yield return new WaitForSeconds(Time.deltaTime);
					}
				}
				// The score is added only after both passes, because every calculation above reads
				// levelPoints as the pre-round value. Moving this earlier would count the score
				// twice.
				GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] += score;
				// Stored stars are raised only when the new count is higher. Otherwise the old
				// count is written back, so a weaker result never lowers a level's stars.
				if (newNumberOfStars > oldNumberOfStars)
				{
					GlobalVariables.levelStars[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] = newNumberOfStars;
					// Three or more stars unlocks the next level of this world, if one exists and
					// is still locked. A locked level is stored as -1, and 0 marks an unlocked
					// level with no stars.
					if (newNumberOfStars >= 3)
					{
						if (GlobalVariables.selectedLevel < GlobalVariables.levelTypes[GlobalVariables.selectedWorld].Count - 1 && GlobalVariables.levelStars[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel + 1] == -1)
						{
							GlobalVariables.levelStars[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel + 1] = 0;
							// This records the just-unlocked world and level in
							// GlobalVariables.worldLevelUnlock, built from the world index and the
							// next level's index.
							GlobalVariables.worldLevelUnlock = GlobalVariables.selectedWorld.ToString() + "_0#" + (GlobalVariables.selectedLevel + 1).ToString() + "_1";
							// The reported numbers are one-based: world + 1, and the unlocked
							// level as selectedLevel + 2.
							GlobalVariables.globalVariables.LevelUnlockedFlurryEvent("LevelUnlocked", (GlobalVariables.selectedWorld + 1).ToString(), (GlobalVariables.selectedLevel + 2).ToString());
						}
						// The total is refreshed before it is compared with worldRequirements
						// below, so the stars earned in this round count toward opening a world.
						SetNewTotalNumberOfStars();
						int lockedWorld = -1;
						// The first world whose opening level is still -1 is the only candidate to
						// unlock. Later locked worlds wait until it opens.
						for (int worldIndex = 0; worldIndex < GlobalVariables.levelStars.Length; worldIndex++)
						{
							if (GlobalVariables.levelStars[worldIndex][0] == -1)
							{
								lockedWorld = worldIndex;
								break;
							}
						}
						// That world's opening level becomes playable once the player's total
						// stars reach its requirement.
						if (lockedWorld != -1 && GlobalVariables.totalPlayerStars >= GlobalVariables.worldRequirements[lockedWorld])
						{
							GlobalVariables.levelStars[lockedWorld][0] = 0;
							GlobalVariables.worldLevelUnlock = lockedWorld.ToString() + "_1#0_1";
							GlobalVariables.globalVariables.LevelUnlockedFlurryEvent("LevelUnlocked", (lockedWorld + 1).ToString(), "1");
						}
					}
					else
					{
						// Under three stars no level unlocks, but the new total may still be
						// enough to open the next locked world.
						SetNewTotalNumberOfStars();
						int lockedWorld = -1;
						for (int worldIndex = 0; worldIndex < GlobalVariables.levelStars.Length; worldIndex++)
						{
							if (GlobalVariables.levelStars[worldIndex][0] == -1)
							{
								lockedWorld = worldIndex;
								break;
							}
						}
						if (lockedWorld != -1 && GlobalVariables.totalPlayerStars >= GlobalVariables.worldRequirements[lockedWorld])
						{
							GlobalVariables.levelStars[lockedWorld][0] = 0;
							GlobalVariables.worldLevelUnlock = lockedWorld.ToString() + "_1#0_1";
							GlobalVariables.globalVariables.LevelUnlockedFlurryEvent("LevelUnlocked", (lockedWorld + 1).ToString(), "1");
						}
					}
				}
				else
				{
					GlobalVariables.levelStars[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] = oldNumberOfStars;
				}
				// Saving happens after both the points and the stars are updated, so the stored
				// pair stays consistent.
				GlobalVariables.globalVariables.SaveLevelPointsAndStarsToPrefs();
				break;
			}
			// Same animation and commit as difficulty 0, using starValuesLevel2.
			case 1:
			{
				if (newNumberOfStars > oldNumberOfStars)
				{
					int startLoopCounter = oldNumberOfStars - 1;
					for (int i = 1; i <= newNumberOfStars - oldNumberOfStars + 1; i++)
					{
						if (i < newNumberOfStars - oldNumberOfStars + 1)
						{
							if (oldNumberOfStars > 0)
							{
								step = (GlobalVariables.starValuesLevel2[startLoopCounter + i] - pointsAlreadyCollectedForNextStar) / 60f * stepSpeed;
								while (GlobalVariables.starValuesLevel2[startLoopCounter + i] >= pointsAlreadyCollectedForNextStar)
								{
									LevelControler.Instance.levelFinishedStars[oldNumberOfStars + i - 1].fillAmount = pointsAlreadyCollectedForNextStar / (GlobalVariables.starValuesLevel2[startLoopCounter + i] - GlobalVariables.starValuesLevel2[startLoopCounter + i - 1]);
									pointsAlreadyCollectedForNextStar += step;
									yield return new WaitForSeconds(Time.deltaTime);
								}
								LevelControler.Instance.levelFinishedStars[oldNumberOfStars + i - 1].fillAmount = 1f;
								LevelControler.Instance.levelStarFinishParticles[oldNumberOfStars + i - 1].SetActive(true);
								SoundManager.Instance.Play_WinStar();
							}
							else
							{
								step = (GlobalVariables.starValuesLevel2[oldNumberOfStars] - pointsAlreadyCollectedForNextStar) / 60f * stepSpeed;
								while (GlobalVariables.starValuesLevel2[oldNumberOfStars] >= pointsAlreadyCollectedForNextStar)
								{
									LevelControler.Instance.levelFinishedStars[oldNumberOfStars + i - 1].fillAmount = pointsAlreadyCollectedForNextStar / GlobalVariables.starValuesLevel2[oldNumberOfStars];
									pointsAlreadyCollectedForNextStar += step;
									yield return new WaitForSeconds(Time.deltaTime);
								}
								LevelControler.Instance.levelFinishedStars[oldNumberOfStars + i - 1].fillAmount = 1f;
								LevelControler.Instance.levelStarFinishParticles[oldNumberOfStars + i - 1].SetActive(true);
								SoundManager.Instance.Play_WinStar();
							}
							pointsAlreadyCollectedForNextStar = 0f;
						}
						else if (newNumberOfStars < 5)
						{
							pointsAlreadyCollectedForNextStar = GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] + score - GlobalVariables.starValuesLevel2[newNumberOfStars - 1];
							float tempCounter2 = 0f;
							starFillPrice = GlobalVariables.fillStarPrices[newNumberOfStars] - (int)(pointsAlreadyCollectedForNextStar * GlobalVariables.fillStarPrices[newNumberOfStars] / (GlobalVariables.starValuesLevel2[newNumberOfStars] - GlobalVariables.starValuesLevel2[newNumberOfStars - 1]));
							step = pointsAlreadyCollectedForNextStar / 60f * stepSpeed;
							Color tempColor2 = LevelControler.Instance.levelFinishedStars[newNumberOfStars].color;
							tempColor2 -= new Color(0.2f, 0.2f, 0.2f, 0f);
							LevelControler.Instance.levelFinishedStars[newNumberOfStars].color = tempColor2;
							while (tempCounter2 < pointsAlreadyCollectedForNextStar)
							{
								LevelControler.Instance.levelFinishedStars[newNumberOfStars].fillAmount = tempCounter2 / (GlobalVariables.starValuesLevel2[newNumberOfStars] - GlobalVariables.starValuesLevel2[newNumberOfStars - 1]);
								tempCounter2 += step;
								yield return new WaitForSeconds(Time.deltaTime);
							}
						}
						else
						{
							pointsAlreadyCollectedForNextStar = 0f;
						}
					}
				}
				else
				{
					step = (GlobalVariables.starValuesLevel2[oldNumberOfStars] - pointsAlreadyCollectedForNextStar) / 60f * stepSpeed;
					if (oldNumberOfStars > 0)
					{
						starFillPrice = GlobalVariables.fillStarPrices[oldNumberOfStars] - (int)((pointsAlreadyCollectedForNextStar + score) * GlobalVariables.fillStarPrices[oldNumberOfStars] / (GlobalVariables.starValuesLevel2[oldNumberOfStars] - GlobalVariables.starValuesLevel2[oldNumberOfStars - 1]));
					}
					else
					{
						starFillPrice = GlobalVariables.fillStarPrices[oldNumberOfStars] - (int)((pointsAlreadyCollectedForNextStar + score) * GlobalVariables.fillStarPrices[oldNumberOfStars] / GlobalVariables.starValuesLevel2[oldNumberOfStars]);
					}
					float tempCounter2 = pointsAlreadyCollectedForNextStar;
					Color tempColor2 = LevelControler.Instance.levelFinishedStars[oldNumberOfStars].color;
					tempColor2 -= new Color(0.2f, 0.2f, 0.2f, 0f);
					LevelControler.Instance.levelFinishedStars[oldNumberOfStars].color = tempColor2;
					while (pointsAlreadyCollectedForNextStar + score >= tempCounter2 || LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount >= 1f)
					{
						if (oldNumberOfStars > 0)
						{
							LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount = tempCounter2 / (GlobalVariables.starValuesLevel2[oldNumberOfStars] - GlobalVariables.starValuesLevel2[oldNumberOfStars - 1]);
						}
						else
						{
							LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount = tempCounter2 / GlobalVariables.starValuesLevel2[oldNumberOfStars];
						}
						tempCounter2 += step;
						yield return new WaitForSeconds(Time.deltaTime);
					}
				}
				GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] += score;
				if (newNumberOfStars > oldNumberOfStars)
				{
					GlobalVariables.levelStars[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] = newNumberOfStars;
					if (newNumberOfStars >= 3)
					{
						// Same next-level unlock as difficulty 0. This branch and the world unlock
						// below set worldLevelUnlock without a LevelUnlockedFlurryEvent call.
						if (GlobalVariables.selectedLevel < GlobalVariables.levelTypes[GlobalVariables.selectedWorld].Count - 1 && GlobalVariables.levelStars[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel + 1] == -1)
						{
							GlobalVariables.levelStars[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel + 1] = 0;
							GlobalVariables.worldLevelUnlock = GlobalVariables.selectedWorld.ToString() + "_0#" + (GlobalVariables.selectedLevel + 1).ToString() + "_1";
						}
						SetNewTotalNumberOfStars();
						int lockedWorld = -1;
						for (int worldIndex = 0; worldIndex < GlobalVariables.levelStars.Length; worldIndex++)
						{
							if (GlobalVariables.levelStars[worldIndex][0] == -1)
							{
								lockedWorld = worldIndex;
								break;
							}
						}
						if (lockedWorld != -1 && GlobalVariables.totalPlayerStars >= GlobalVariables.worldRequirements[lockedWorld])
						{
							GlobalVariables.levelStars[lockedWorld][0] = 0;
							GlobalVariables.worldLevelUnlock = lockedWorld.ToString() + "_1#0_1";
						}
					}
					else
					{
						SetNewTotalNumberOfStars();
						int lockedWorld = -1;
						for (int worldIndex = 0; worldIndex < GlobalVariables.levelStars.Length; worldIndex++)
						{
							if (GlobalVariables.levelStars[worldIndex][0] == -1)
							{
								lockedWorld = worldIndex;
								break;
							}
						}
						if (lockedWorld != -1 && GlobalVariables.totalPlayerStars >= GlobalVariables.worldRequirements[lockedWorld])
						{
							GlobalVariables.levelStars[lockedWorld][0] = 0;
							GlobalVariables.worldLevelUnlock = lockedWorld.ToString() + "_1#0_1";
						}
					}
				}
				else
				{
					GlobalVariables.levelStars[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] = oldNumberOfStars;
				}
				GlobalVariables.globalVariables.SaveLevelPointsAndStarsToPrefs();
				break;
			}
			// Same animation and commit as difficulty 0, using starValuesLevel3.
			case 2:
			{
				if (newNumberOfStars > oldNumberOfStars)
				{
					int startLoopCounter = oldNumberOfStars - 1;
					for (int i = 1; i <= newNumberOfStars - oldNumberOfStars + 1; i++)
					{
						if (i < newNumberOfStars - oldNumberOfStars + 1)
						{
							if (oldNumberOfStars > 0)
							{
								step = (GlobalVariables.starValuesLevel3[startLoopCounter + i] - pointsAlreadyCollectedForNextStar) / 60f * stepSpeed;
								while (GlobalVariables.starValuesLevel3[startLoopCounter + i] >= pointsAlreadyCollectedForNextStar)
								{
									LevelControler.Instance.levelFinishedStars[oldNumberOfStars + i - 1].fillAmount = pointsAlreadyCollectedForNextStar / (GlobalVariables.starValuesLevel3[startLoopCounter + i] - GlobalVariables.starValuesLevel3[startLoopCounter + i - 1]);
									pointsAlreadyCollectedForNextStar += step;
									yield return new WaitForSeconds(Time.deltaTime);
								}
								LevelControler.Instance.levelFinishedStars[oldNumberOfStars + i - 1].fillAmount = 1f;
								LevelControler.Instance.levelStarFinishParticles[oldNumberOfStars + i - 1].SetActive(true);
								SoundManager.Instance.Play_WinStar();
							}
							else
							{
								step = (GlobalVariables.starValuesLevel3[oldNumberOfStars] - pointsAlreadyCollectedForNextStar) / 60f * stepSpeed;
								while (GlobalVariables.starValuesLevel3[oldNumberOfStars] >= pointsAlreadyCollectedForNextStar)
								{
									LevelControler.Instance.levelFinishedStars[oldNumberOfStars + i - 1].fillAmount = pointsAlreadyCollectedForNextStar / GlobalVariables.starValuesLevel3[oldNumberOfStars];
									pointsAlreadyCollectedForNextStar += step;
									yield return new WaitForSeconds(Time.deltaTime);
								}
								LevelControler.Instance.levelFinishedStars[oldNumberOfStars + i - 1].fillAmount = 1f;
								LevelControler.Instance.levelStarFinishParticles[oldNumberOfStars + i - 1].SetActive(true);
								SoundManager.Instance.Play_WinStar();
							}
							pointsAlreadyCollectedForNextStar = 0f;
						}
						else if (newNumberOfStars < 5)
						{
							pointsAlreadyCollectedForNextStar = GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] + score - GlobalVariables.starValuesLevel3[newNumberOfStars - 1];
							float tempCounter2 = 0f;
							starFillPrice = GlobalVariables.fillStarPrices[newNumberOfStars] - (int)(pointsAlreadyCollectedForNextStar * GlobalVariables.fillStarPrices[newNumberOfStars] / (GlobalVariables.starValuesLevel3[newNumberOfStars] - GlobalVariables.starValuesLevel3[newNumberOfStars - 1]));
							step = pointsAlreadyCollectedForNextStar / 60f * stepSpeed;
							Color tempColor2 = LevelControler.Instance.levelFinishedStars[newNumberOfStars].color;
							tempColor2 -= new Color(0.2f, 0.2f, 0.2f, 0f);
							LevelControler.Instance.levelFinishedStars[newNumberOfStars].color = tempColor2;
							while (tempCounter2 < pointsAlreadyCollectedForNextStar)
							{
								LevelControler.Instance.levelFinishedStars[newNumberOfStars].fillAmount = tempCounter2 / (GlobalVariables.starValuesLevel3[newNumberOfStars] - GlobalVariables.starValuesLevel3[newNumberOfStars - 1]);
								tempCounter2 += step;
								yield return new WaitForSeconds(Time.deltaTime);
							}
						}
						else
						{
							pointsAlreadyCollectedForNextStar = 0f;
						}
					}
				}
				else
				{
					step = (GlobalVariables.starValuesLevel3[oldNumberOfStars] - pointsAlreadyCollectedForNextStar) / 60f * stepSpeed;
					if (oldNumberOfStars > 0)
					{
						starFillPrice = GlobalVariables.fillStarPrices[oldNumberOfStars] - (int)((pointsAlreadyCollectedForNextStar + score) * GlobalVariables.fillStarPrices[oldNumberOfStars] / (GlobalVariables.starValuesLevel3[oldNumberOfStars] - GlobalVariables.starValuesLevel3[oldNumberOfStars - 1]));
					}
					else
					{
						starFillPrice = GlobalVariables.fillStarPrices[oldNumberOfStars] - (int)((pointsAlreadyCollectedForNextStar + score) * GlobalVariables.fillStarPrices[oldNumberOfStars] / GlobalVariables.starValuesLevel3[oldNumberOfStars]);
					}
					float tempCounter2 = pointsAlreadyCollectedForNextStar;
					Color tempColor2 = LevelControler.Instance.levelFinishedStars[oldNumberOfStars].color;
					tempColor2 -= new Color(0.2f, 0.2f, 0.2f, 0f);
					LevelControler.Instance.levelFinishedStars[oldNumberOfStars].color = tempColor2;
					while (pointsAlreadyCollectedForNextStar + score >= tempCounter2 || LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount >= 1f)
					{
						if (oldNumberOfStars > 0)
						{
							LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount = tempCounter2 / (GlobalVariables.starValuesLevel3[oldNumberOfStars] - GlobalVariables.starValuesLevel3[oldNumberOfStars - 1]);
						}
						else
						{
							LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount = tempCounter2 / GlobalVariables.starValuesLevel3[oldNumberOfStars];
						}
						tempCounter2 += step;
						yield return new WaitForSeconds(Time.deltaTime);
					}
				}
				GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] += score;
				if (newNumberOfStars > oldNumberOfStars)
				{
					GlobalVariables.levelStars[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] = newNumberOfStars;
					if (newNumberOfStars >= 3)
					{
						// Same next-level and world unlock as difficulty 0, without the unlock
						// event calls.
						if (GlobalVariables.selectedLevel < GlobalVariables.levelTypes[GlobalVariables.selectedWorld].Count - 1 && GlobalVariables.levelStars[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel + 1] == -1)
						{
							GlobalVariables.levelStars[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel + 1] = 0;
							GlobalVariables.worldLevelUnlock = GlobalVariables.selectedWorld.ToString() + "_0#" + (GlobalVariables.selectedLevel + 1).ToString() + "_1";
						}
						SetNewTotalNumberOfStars();
						int lockedWorld = -1;
						for (int worldIndex = 0; worldIndex < GlobalVariables.levelStars.Length; worldIndex++)
						{
							if (GlobalVariables.levelStars[worldIndex][0] == -1)
							{
								lockedWorld = worldIndex;
								break;
							}
						}
						if (lockedWorld != -1 && GlobalVariables.totalPlayerStars >= GlobalVariables.worldRequirements[lockedWorld])
						{
							GlobalVariables.levelStars[lockedWorld][0] = 0;
							GlobalVariables.worldLevelUnlock = lockedWorld.ToString() + "_1#0_1";
						}
					}
					else
					{
						SetNewTotalNumberOfStars();
						int lockedWorld = -1;
						for (int worldIndex = 0; worldIndex < GlobalVariables.levelStars.Length; worldIndex++)
						{
							if (GlobalVariables.levelStars[worldIndex][0] == -1)
							{
								lockedWorld = worldIndex;
								break;
							}
						}
						if (lockedWorld != -1 && GlobalVariables.totalPlayerStars >= GlobalVariables.worldRequirements[lockedWorld])
						{
							GlobalVariables.levelStars[lockedWorld][0] = 0;
							GlobalVariables.worldLevelUnlock = lockedWorld.ToString() + "_1#0_1";
						}
					}
				}
				else
				{
					GlobalVariables.levelStars[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] = oldNumberOfStars;
				}
				GlobalVariables.globalVariables.SaveLevelPointsAndStarsToPrefs();
				break;
			}
			// Same animation and commit as difficulty 0, using starValuesLevel4.
			case 3:
			{
				if (newNumberOfStars > oldNumberOfStars)
				{
					int startLoopCounter = oldNumberOfStars - 1;
					for (int i = 1; i <= newNumberOfStars - oldNumberOfStars + 1; i++)
					{
						if (i < newNumberOfStars - oldNumberOfStars + 1)
						{
							if (oldNumberOfStars > 0)
							{
								step = (GlobalVariables.starValuesLevel4[startLoopCounter + i] - pointsAlreadyCollectedForNextStar) / 60f * stepSpeed;
								while (GlobalVariables.starValuesLevel4[startLoopCounter + i] >= pointsAlreadyCollectedForNextStar)
								{
									LevelControler.Instance.levelFinishedStars[oldNumberOfStars + i - 1].fillAmount = pointsAlreadyCollectedForNextStar / (GlobalVariables.starValuesLevel4[startLoopCounter + i] - GlobalVariables.starValuesLevel4[startLoopCounter + i - 1]);
									pointsAlreadyCollectedForNextStar += step;
									yield return new WaitForSeconds(Time.deltaTime);
								}
								LevelControler.Instance.levelFinishedStars[oldNumberOfStars + i - 1].fillAmount = 1f;
								LevelControler.Instance.levelStarFinishParticles[oldNumberOfStars + i - 1].SetActive(true);
								SoundManager.Instance.Play_WinStar();
							}
							else
							{
								step = (GlobalVariables.starValuesLevel4[oldNumberOfStars] - pointsAlreadyCollectedForNextStar) / 60f * stepSpeed;
								while (GlobalVariables.starValuesLevel4[oldNumberOfStars] >= pointsAlreadyCollectedForNextStar)
								{
									LevelControler.Instance.levelFinishedStars[oldNumberOfStars + i - 1].fillAmount = pointsAlreadyCollectedForNextStar / GlobalVariables.starValuesLevel4[oldNumberOfStars];
									pointsAlreadyCollectedForNextStar += step;
									yield return new WaitForSeconds(Time.deltaTime);
								}
								LevelControler.Instance.levelFinishedStars[oldNumberOfStars + i - 1].fillAmount = 1f;
								LevelControler.Instance.levelStarFinishParticles[oldNumberOfStars + i - 1].SetActive(true);
								SoundManager.Instance.Play_WinStar();
							}
							pointsAlreadyCollectedForNextStar = 0f;
						}
						else if (newNumberOfStars < 5)
						{
							pointsAlreadyCollectedForNextStar = GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] + score - GlobalVariables.starValuesLevel4[newNumberOfStars - 1];
							float tempCounter2 = 0f;
							starFillPrice = GlobalVariables.fillStarPrices[newNumberOfStars] - (int)(pointsAlreadyCollectedForNextStar * GlobalVariables.fillStarPrices[newNumberOfStars] / (GlobalVariables.starValuesLevel4[newNumberOfStars] - GlobalVariables.starValuesLevel4[newNumberOfStars - 1]));
							step = pointsAlreadyCollectedForNextStar / 60f * stepSpeed;
							Color tempColor2 = LevelControler.Instance.levelFinishedStars[newNumberOfStars].color;
							tempColor2 -= new Color(0.2f, 0.2f, 0.2f, 0f);
							LevelControler.Instance.levelFinishedStars[newNumberOfStars].color = tempColor2;
							while (tempCounter2 < pointsAlreadyCollectedForNextStar)
							{
								LevelControler.Instance.levelFinishedStars[newNumberOfStars].fillAmount = tempCounter2 / (GlobalVariables.starValuesLevel4[newNumberOfStars] - GlobalVariables.starValuesLevel4[newNumberOfStars - 1]);
								tempCounter2 += step;
								yield return new WaitForSeconds(Time.deltaTime);
							}
						}
						else
						{
							pointsAlreadyCollectedForNextStar = 0f;
						}
					}
				}
				else
				{
					step = (GlobalVariables.starValuesLevel4[oldNumberOfStars] - pointsAlreadyCollectedForNextStar) / 60f * stepSpeed;
					if (oldNumberOfStars > 0)
					{
						starFillPrice = GlobalVariables.fillStarPrices[oldNumberOfStars] - (int)((pointsAlreadyCollectedForNextStar + score) * GlobalVariables.fillStarPrices[oldNumberOfStars] / (GlobalVariables.starValuesLevel4[oldNumberOfStars] - GlobalVariables.starValuesLevel4[oldNumberOfStars - 1]));
					}
					else
					{
						starFillPrice = GlobalVariables.fillStarPrices[oldNumberOfStars] - (int)((pointsAlreadyCollectedForNextStar + score) * GlobalVariables.fillStarPrices[oldNumberOfStars] / GlobalVariables.starValuesLevel4[oldNumberOfStars]);
					}
					float tempCounter2 = pointsAlreadyCollectedForNextStar;
					Color tempColor2 = LevelControler.Instance.levelFinishedStars[oldNumberOfStars].color;
					tempColor2 -= new Color(0.2f, 0.2f, 0.2f, 0f);
					LevelControler.Instance.levelFinishedStars[oldNumberOfStars].color = tempColor2;
					while (pointsAlreadyCollectedForNextStar + score >= tempCounter2 || LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount >= 1f)
					{
						if (oldNumberOfStars > 0)
						{
							LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount = tempCounter2 / (GlobalVariables.starValuesLevel4[oldNumberOfStars] - GlobalVariables.starValuesLevel4[oldNumberOfStars - 1]);
						}
						else
						{
							LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount = tempCounter2 / GlobalVariables.starValuesLevel4[oldNumberOfStars];
						}
						tempCounter2 += step;
						yield return new WaitForSeconds(Time.deltaTime);
					}
				}
				GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] += score;
				if (newNumberOfStars > oldNumberOfStars)
				{
					GlobalVariables.levelStars[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] = newNumberOfStars;
					if (newNumberOfStars >= 3)
					{
						// Same next-level and world unlock as difficulty 0, without the unlock
						// event calls.
						if (GlobalVariables.selectedLevel < GlobalVariables.levelTypes[GlobalVariables.selectedWorld].Count - 1 && GlobalVariables.levelStars[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel + 1] == -1)
						{
							GlobalVariables.levelStars[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel + 1] = 0;
							GlobalVariables.worldLevelUnlock = GlobalVariables.selectedWorld.ToString() + "_0#" + (GlobalVariables.selectedLevel + 1).ToString() + "_1";
						}
						SetNewTotalNumberOfStars();
						int lockedWorld = -1;
						for (int worldIndex = 0; worldIndex < GlobalVariables.levelStars.Length; worldIndex++)
						{
							if (GlobalVariables.levelStars[worldIndex][0] == -1)
							{
								lockedWorld = worldIndex;
								break;
							}
						}
						if (lockedWorld != -1 && GlobalVariables.totalPlayerStars >= GlobalVariables.worldRequirements[lockedWorld])
						{
							GlobalVariables.levelStars[lockedWorld][0] = 0;
							GlobalVariables.worldLevelUnlock = lockedWorld.ToString() + "_1#0_1";
						}
					}
					else
					{
						SetNewTotalNumberOfStars();
						int lockedWorld = -1;
						for (int worldIndex = 0; worldIndex < GlobalVariables.levelStars.Length; worldIndex++)
						{
							if (GlobalVariables.levelStars[worldIndex][0] == -1)
							{
								lockedWorld = worldIndex;
								break;
							}
						}
						if (lockedWorld != -1 && GlobalVariables.totalPlayerStars >= GlobalVariables.worldRequirements[lockedWorld])
						{
							GlobalVariables.levelStars[lockedWorld][0] = 0;
							GlobalVariables.worldLevelUnlock = lockedWorld.ToString() + "_1#0_1";
						}
					}
				}
				else
				{
					GlobalVariables.levelStars[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] = oldNumberOfStars;
				}
				GlobalVariables.globalVariables.SaveLevelPointsAndStarsToPrefs();
				break;
			}
			// Same animation and commit as difficulty 0, using starValuesLevel5.
			case 4:
			{
				if (newNumberOfStars > oldNumberOfStars)
				{
					int startLoopCounter = oldNumberOfStars - 1;
					for (int i = 1; i <= newNumberOfStars - oldNumberOfStars + 1; i++)
					{
						if (i < newNumberOfStars - oldNumberOfStars + 1)
						{
							if (oldNumberOfStars > 0)
							{
								step = (GlobalVariables.starValuesLevel5[startLoopCounter + i] - pointsAlreadyCollectedForNextStar) / 60f * stepSpeed;
								while (GlobalVariables.starValuesLevel5[startLoopCounter + i] >= pointsAlreadyCollectedForNextStar)
								{
									LevelControler.Instance.levelFinishedStars[oldNumberOfStars + i - 1].fillAmount = pointsAlreadyCollectedForNextStar / (GlobalVariables.starValuesLevel5[startLoopCounter + i] - GlobalVariables.starValuesLevel5[startLoopCounter + i - 1]);
									pointsAlreadyCollectedForNextStar += step;
									yield return new WaitForSeconds(Time.deltaTime);
								}
								LevelControler.Instance.levelFinishedStars[oldNumberOfStars + i - 1].fillAmount = 1f;
								LevelControler.Instance.levelStarFinishParticles[oldNumberOfStars + i - 1].SetActive(true);
								SoundManager.Instance.Play_WinStar();
							}
							else
							{
								step = (GlobalVariables.starValuesLevel5[oldNumberOfStars] - pointsAlreadyCollectedForNextStar) / 60f * stepSpeed;
								while (GlobalVariables.starValuesLevel5[oldNumberOfStars] >= pointsAlreadyCollectedForNextStar)
								{
									LevelControler.Instance.levelFinishedStars[oldNumberOfStars + i - 1].fillAmount = pointsAlreadyCollectedForNextStar / GlobalVariables.starValuesLevel5[oldNumberOfStars];
									pointsAlreadyCollectedForNextStar += step;
									yield return new WaitForSeconds(Time.deltaTime);
								}
								LevelControler.Instance.levelFinishedStars[oldNumberOfStars + i - 1].fillAmount = 1f;
								LevelControler.Instance.levelStarFinishParticles[oldNumberOfStars + i - 1].SetActive(true);
								SoundManager.Instance.Play_WinStar();
							}
							pointsAlreadyCollectedForNextStar = 0f;
						}
						else if (newNumberOfStars < 5)
						{
							pointsAlreadyCollectedForNextStar = GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] + score - GlobalVariables.starValuesLevel5[newNumberOfStars - 1];
							float tempCounter2 = 0f;
							starFillPrice = GlobalVariables.fillStarPrices[newNumberOfStars] - (int)(pointsAlreadyCollectedForNextStar * GlobalVariables.fillStarPrices[newNumberOfStars] / (GlobalVariables.starValuesLevel5[newNumberOfStars] - GlobalVariables.starValuesLevel5[newNumberOfStars - 1]));
							step = pointsAlreadyCollectedForNextStar / 60f * stepSpeed;
							Color tempColor2 = LevelControler.Instance.levelFinishedStars[newNumberOfStars].color;
							tempColor2 -= new Color(0.2f, 0.2f, 0.2f, 0f);
							LevelControler.Instance.levelFinishedStars[newNumberOfStars].color = tempColor2;
							while (tempCounter2 < pointsAlreadyCollectedForNextStar)
							{
								LevelControler.Instance.levelFinishedStars[newNumberOfStars].fillAmount = tempCounter2 / (GlobalVariables.starValuesLevel5[newNumberOfStars] - GlobalVariables.starValuesLevel5[newNumberOfStars - 1]);
								tempCounter2 += step;
								yield return new WaitForSeconds(Time.deltaTime);
							}
						}
						else
						{
							pointsAlreadyCollectedForNextStar = 0f;
						}
					}
				}
				else
				{
					step = (GlobalVariables.starValuesLevel5[oldNumberOfStars] - pointsAlreadyCollectedForNextStar) / 60f * stepSpeed;
					if (oldNumberOfStars > 0)
					{
						starFillPrice = GlobalVariables.fillStarPrices[oldNumberOfStars] - (int)((pointsAlreadyCollectedForNextStar + score) * GlobalVariables.fillStarPrices[oldNumberOfStars] / (GlobalVariables.starValuesLevel5[oldNumberOfStars] - GlobalVariables.starValuesLevel5[oldNumberOfStars - 1]));
					}
					else
					{
						starFillPrice = GlobalVariables.fillStarPrices[oldNumberOfStars] - (int)((pointsAlreadyCollectedForNextStar + score) * GlobalVariables.fillStarPrices[oldNumberOfStars] / GlobalVariables.starValuesLevel5[oldNumberOfStars]);
					}
					float tempCounter2 = pointsAlreadyCollectedForNextStar;
					Color tempColor2 = LevelControler.Instance.levelFinishedStars[oldNumberOfStars].color;
					tempColor2 -= new Color(0.2f, 0.2f, 0.2f, 0f);
					LevelControler.Instance.levelFinishedStars[oldNumberOfStars].color = tempColor2;
					while (pointsAlreadyCollectedForNextStar + score >= tempCounter2 || LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount >= 1f)
					{
						if (oldNumberOfStars > 0)
						{
							LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount = tempCounter2 / (GlobalVariables.starValuesLevel5[oldNumberOfStars] - GlobalVariables.starValuesLevel5[oldNumberOfStars - 1]);
						}
						else
						{
							LevelControler.Instance.levelFinishedStars[oldNumberOfStars].fillAmount = tempCounter2 / GlobalVariables.starValuesLevel5[oldNumberOfStars];
						}
						tempCounter2 += step;
						yield return new WaitForSeconds(Time.deltaTime);
					}
				}
				GlobalVariables.levelPoints[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] += score;
				if (newNumberOfStars > oldNumberOfStars)
				{
					GlobalVariables.levelStars[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] = newNumberOfStars;
					if (newNumberOfStars >= 3)
					{
						// Same next-level and world unlock as difficulty 0, without the unlock
						// event calls.
						if (GlobalVariables.selectedLevel < GlobalVariables.levelTypes[GlobalVariables.selectedWorld].Count - 1 && GlobalVariables.levelStars[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel + 1] == -1)
						{
							GlobalVariables.levelStars[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel + 1] = 0;
							GlobalVariables.worldLevelUnlock = GlobalVariables.selectedWorld.ToString() + "_0#" + (GlobalVariables.selectedLevel + 1).ToString() + "_1";
						}
						SetNewTotalNumberOfStars();
						int lockedWorld = -1;
						for (int worldIndex = 0; worldIndex < GlobalVariables.levelStars.Length; worldIndex++)
						{
							if (GlobalVariables.levelStars[worldIndex][0] == -1)
							{
								lockedWorld = worldIndex;
								break;
							}
						}
						if (lockedWorld != -1 && GlobalVariables.totalPlayerStars >= GlobalVariables.worldRequirements[lockedWorld])
						{
							GlobalVariables.levelStars[lockedWorld][0] = 0;
							GlobalVariables.worldLevelUnlock = lockedWorld.ToString() + "_1#0_1";
						}
					}
					else
					{
						SetNewTotalNumberOfStars();
						int lockedWorld = -1;
						for (int worldIndex = 0; worldIndex < GlobalVariables.levelStars.Length; worldIndex++)
						{
							if (GlobalVariables.levelStars[worldIndex][0] == -1)
							{
								lockedWorld = worldIndex;
								break;
							}
						}
						if (lockedWorld != -1 && GlobalVariables.totalPlayerStars >= GlobalVariables.worldRequirements[lockedWorld])
						{
							GlobalVariables.levelStars[lockedWorld][0] = 0;
							GlobalVariables.worldLevelUnlock = lockedWorld.ToString() + "_1#0_1";
						}
					}
				}
				else
				{
					GlobalVariables.levelStars[GlobalVariables.selectedWorld][GlobalVariables.selectedLevel] = oldNumberOfStars;
				}
				GlobalVariables.globalVariables.SaveLevelPointsAndStarsToPrefs();
				break;
			}
			}
		}
		// Story mode stores where the story continues next and which level was last played. An
		// empty nextStoryLocation adds nothing to the location and XML lists, so the two lists
		// grow together.
		if (gameMode == 10)
		{
			if (StoryManager.Instance.nextStoryLocation != string.Empty)
			{
				GlobalVariables.storyLocations.Add(StoryManager.Instance.nextStoryLocation);
				GlobalVariables.choiceXmlNames.Add(StoryManager.Instance.nextStoryXml);
				GlobalVariables.globalVariables.SaveStoryLocationsAndXmls();
			}
			GlobalVariables.lastPlayedStoryWorld = GlobalVariables.selectedWorld;
			GlobalVariables.lastPlayedStoryLevel = GlobalVariables.selectedLevel;
			PlayerPrefs.SetInt("LastPlayedStoryWorld", GlobalVariables.lastPlayedStoryWorld);
			PlayerPrefs.SetInt("LastPlayedStoryLevel", GlobalVariables.lastPlayedStoryLevel);
			GlobalVariables.globalVariables.SaveConditions();
			// PlayerPrefs.Save writes the story keys set above to disk right away, rather than
			// leaving that to application exit.
			PlayerPrefs.Save();
		}
		// The coins from this round are added to the saved balance here, before the fill-star
		// check below compares that balance with the price.
		GlobalVariables.coins += coinsCollected;
		PlayerPrefs.SetInt("Coins", GlobalVariables.coins);
		PlayerPrefs.Save();
		if (!GlobalVariables.oneLevelFinished)
		{
			GlobalVariables.oneLevelFinished = true;
		}
		// StopCoroutine with a string only stops coroutines that were started with that same
		// string name.
		StopCoroutine("PLayHintButtonAnimation");
		// This reports the completed level under the selected language code, converted to upper
		// case.
		GlobalVariables.globalVariables.FlurryEvent("LevelCompletedOnLanguage", "Language", LanguageManager.selectedLanguage.ToUpper());
		// Story mode shows only the continue and home buttons. Each later button arrives 0.4
		// seconds after the one before, and its sound plays 0.1 higher in pitch.
		if (gameMode == 10)
		{
			LevelControler.Instance.finishContinueButton.SetActive(true);
			SoundManager.Instance.Play_ButtonArriveLevelFinish();
			yield return new WaitForSeconds(0.4f);
			LevelControler.Instance.finishHomeButton.SetActive(true);
			SoundManager.Instance.buttonArriveLevelFinish.pitch += 0.1f;
			SoundManager.Instance.Play_ButtonArriveLevelFinish();
		}
		else if ((newNumberOfStars >= 3 || oldNumberOfStars >= 3) && GlobalVariables.selectedLevel < GlobalVariables.levelTypes[GlobalVariables.selectedWorld].Count - 1 || (newNumberOfStars >= 3 || oldNumberOfStars >= 3) && GlobalVariables.selectedLevel == GlobalVariables.levelTypes[GlobalVariables.selectedWorld].Count - 1 && GlobalVariables.selectedWorld + 1 < GlobalVariables.levelTypes.Length && GlobalVariables.totalPlayerStars >= GlobalVariables.worldRequirements[GlobalVariables.selectedWorld + 1])
		{
			LevelControler.Instance.finishContinueButton.SetActive(true);
			SoundManager.Instance.Play_ButtonArriveLevelFinish();
			yield return new WaitForSeconds(0.4f);
			LevelControler.Instance.finishHomeButton.SetActive(true);
			SoundManager.Instance.buttonArriveLevelFinish.pitch += 0.1f;
			SoundManager.Instance.Play_ButtonArriveLevelFinish();
			yield return new WaitForSeconds(0.4f);
			LevelControler.Instance.finishReplayButton.SetActive(true);
			SoundManager.Instance.buttonArriveLevelFinish.pitch += 0.1f;
			SoundManager.Instance.Play_ButtonArriveLevelFinish();
		}
		else
		{
			// Without a continue button, home and replay are moved to x = -600 and x = 600 on
			// their current heights, so the two remaining buttons spread across the space.
			LevelControler.Instance.finishHomeButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-600f, LevelControler.Instance.finishHomeButton.GetComponent<RectTransform>().anchoredPosition.y);
			LevelControler.Instance.finishHomeButton.SetActive(true);
			SoundManager.Instance.Play_ButtonArriveLevelFinish();
			yield return new WaitForSeconds(0.4f);
			LevelControler.Instance.finishReplayButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(600f, LevelControler.Instance.finishReplayButton.GetComponent<RectTransform>().anchoredPosition.y);
			LevelControler.Instance.finishReplayButton.SetActive(true);
			SoundManager.Instance.buttonArriveLevelFinish.pitch += 0.1f;
			SoundManager.Instance.Play_ButtonArriveLevelFinish();
		}
		// Without hasInapps, the fill-star offer appears only when the coin balance covers the
		// price. With it, any positive price shows the offer. starFillPrice is assigned only on
		// paths that leave a star partly filled, so at five stars it keeps its earlier value.
		if (!GlobalVariables.hasInapps)
		{
			if (starFillPrice > 0 && GlobalVariables.coins >= starFillPrice)
			{
				// The 0.6-second wait lets the finish buttons settle before the offer appears with
				// its price.
				yield return new WaitForSeconds(0.6f);
				LevelControler.Instance.fillStarInterfaceHolder.SetActive(true);
				LevelControler.Instance.levelFinishedFillStarPriceText.text = starFillPrice.ToString();
			}
		}
		else if (starFillPrice > 0)
		{
			yield return new WaitForSeconds(0.6f);
			LevelControler.Instance.fillStarInterfaceHolder.SetActive(true);
			LevelControler.Instance.levelFinishedFillStarPriceText.text = starFillPrice.ToString();
		}
		// This flag is set and saved after any completed level, whatever the game mode.
		if (!GlobalVariables.firstStoryCompleted)
		{
			GlobalVariables.firstStoryCompleted = true;
			PlayerPrefs.SetInt("FirstStoryCompleted", 1);
			PlayerPrefs.Save();
		}
	}
}
