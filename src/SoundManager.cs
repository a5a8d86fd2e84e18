/*
 * Plays the level-finish sounds through three AudioSources, which must be assigned before any
 * Play_ method is called.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	public AudioSource levelFinished;
	public AudioSource winStar;
	public AudioSource buttonArriveLevelFinish;

	private void Awake()
	{
		Instance = this;
	}

	public void Play_LevelFinished()
	{
		levelFinished.Play();
	}

	public void Play_WinStar()
	{
		winStar.Play();
	}

	public void Play_ButtonArriveLevelFinish()
	{
		buttonArriveLevelFinish.Play();
	}
}
