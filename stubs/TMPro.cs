// Stand-in for TextMesh Pro: a text component that holds what it shows; nothing is drawn.
using UnityEngine;

namespace TMPro
{
	public class TextMeshPro : Component {
		public string text;
		public float fontSize;
	}
}
