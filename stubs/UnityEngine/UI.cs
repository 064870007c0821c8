// Stand-in for the Unity engine's UI (UnityEngine.UI): Text, Image and InputField keep what the scripts
// set; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text { get; set; } = string.Empty;

		/// <summary>A fixed width a character.</summary>
		public float preferredWidth => text.Length * 20f;
	}

	public class Image : Component
	{
		public Sprite sprite { get; set; }
	}

	public class InputField : Component
	{
		public string text { get; set; } = string.Empty;
		public bool interactable { get; set; } = true;
	}
}
