// Stand-in for the Unity engine: renderers, materials, lights and text meshes as data, and the GUI as a list of what a frame drew.
using System.Collections.Generic;

namespace UnityEngine {
	public class Material : Object {
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		internal Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();

		public void SetTextureOffset (string propertyName, Vector2 offset) {
			offsets[propertyName] = offset;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material sharedMaterial = new Material ();
		Material instance;

		// As in Unity, material gives this renderer its own copy of the shared material.
		public Material material {
			get {
				if (instance == null)
					sharedMaterial = instance = new Material { color = sharedMaterial.color, mainTextureOffset = sharedMaterial.mainTextureOffset };
				return instance;
			}
		}
	}

	public class MeshRenderer : Renderer {
	}

	public class Light : Behaviour {
		public Color color = Color.white;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class GUISkin : Object {
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState {
		public Color textColor = Color.black;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState ();
		public TextAnchor alignment;
		public int fontSize;
		public bool wordWrap;
	}

	// One label, button or box that a frame drew, with its rect on the screen.
	public class Drawn {
		public string kind, text;
		public Rect rect;
		public Color color;
	}

	public static class GUI {
		public static GUISkin skin;
		internal static Vector2 offset;
		internal static Stack<Vector2> groups = new Stack<Vector2> ();

		public static void Label (Rect position, string text, GUIStyle style) {
			Draw ("label", position, text, style.normal.textColor);
		}

		public static void Box (Rect position, string text) {
			Draw ("box", position, text, Color.white);
		}

		// The frame's click goes to the first button that holds it.
		public static bool Button (Rect position, string text, GUIStyle style) {
			Rect r = Draw ("button", position, text, style.normal.textColor);
			if (Host.click == null || !r.Contains (Host.click.Value))
				return false;
			Host.click = null;
			return true;
		}

		public static void BeginGroup (Rect position) {
			groups.Push (offset);
			offset = new Vector2 (offset.x + position.x, offset.y + position.y);
		}

		public static void EndGroup () {
			offset = groups.Pop ();
		}

		public static Vector2 BeginScrollView (Rect position, Vector2 scrollPosition, Rect viewRect) {
			BeginGroup (new Rect (position.x - scrollPosition.x, position.y - scrollPosition.y, 0, 0));
			return scrollPosition;
		}

		public static void EndScrollView () {
			EndGroup ();
		}

		static Rect Draw (string kind, Rect position, string text, Color color) {
			Rect r = new Rect (position.x + offset.x, position.y + offset.y, position.width, position.height);
			Host.drawn.Add (new Drawn { kind = kind, text = text, rect = r, color = color });
			return r;
		}
	}
}
