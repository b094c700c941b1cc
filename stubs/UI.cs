// Stand-in for Unity's UI text: the text is kept for the host to show; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}
