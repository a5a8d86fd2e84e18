// Stand-in for TextMesh Pro: the UI text that the game writes.
using UnityEngine;

namespace TMPro
{
	public class TextMeshProUGUI : Component
	{
		/// <summary>
		/// A plain field here; in TextMesh Pro, setting text also updates the displayed mesh.
		/// </summary>
		public string text = string.Empty;
	}
}
