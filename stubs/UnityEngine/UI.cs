// Stand-in for the Unity engine: the UI components that the game's scripts call. It is not
// Unity's code.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
		public Transform rectTransform { get { return transform; } }
	}
}
