/*
 * Wraps a hidden object's idle sound so StopIdleSoundCoroutine can stop it.
 */
using UnityEngine;

public class HiddenObject : MonoBehaviour
{
	public AudioSource soundIdle;

	public void StopIdleSoundCoroutine()
	{
		soundIdle.Stop();
	}
}
