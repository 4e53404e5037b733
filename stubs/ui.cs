// Stand-in for Unity's UI package (UnityEngine.UI): the parts of the interface the scripts set.
namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = string.Empty;
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Button : Behaviour {
	}
}
