/*
 * Stand-in for the engine's UI widgets: the fields the scripts read and set, nothing drawn.
 */
namespace UnityEngine.UI {

	public class Text : MonoBehaviour {
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : MonoBehaviour {
		public Sprite sprite;
	}

	public struct ColorBlock {
		public Color disabledColor;
	}

	public class InputField : MonoBehaviour {
		public string text = "";
		public bool readOnly;
		public bool interactable = true;
		public ColorBlock colors;
	}

	public class Scrollbar : MonoBehaviour {
		public float value;
	}
}
