// Stand-in for Unity UI: the Text, Image and InputField members that the scripts use. Nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
		public Color color;
	}

	public class Image : Component
	{
		public Color color;
	}

	public class InputField : Component
	{
		public string text = "";
	}
}
