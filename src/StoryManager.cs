/*
 * Holds the next story location and XML name; Instance is set on Awake.
 */
using UnityEngine;

public class StoryManager : MonoBehaviour
{
	public static StoryManager Instance;

	public string nextStoryLocation = string.Empty;
	public string nextStoryXml = string.Empty;

	private void Awake()
	{
		Instance = this;
	}
}
