// Stand-in for Unity's UI module (UnityEngine.UI): a Text holds the string it shows; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
