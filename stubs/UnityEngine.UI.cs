// Stand-in for Unity's UI package: the image that the game fills.
namespace UnityEngine.UI
{
	public class Image : Component
	{
		public float fillAmount;
		public Color color = new Color(1f, 1f, 1f, 1f);
	}
}
