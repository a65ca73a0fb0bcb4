// Stand-in for the game engine's UI classes (UnityEngine.UI): they hold what the scripts set on
// them; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
		public int fontSize;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}
}
