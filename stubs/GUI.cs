// Stand-in for the Unity engine: immediate-mode GUI that records what a frame draws, textures,
// materials and renderers.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Records each Button, Label and DrawTexture call in drawn instead of drawing, unlike Unity's
    /// GUI; Button reports a press only when the host's click lies inside its rect, and then clears
    /// the click so one click presses one button.
    /// </summary>
    public static class GUI
    {
        // Host side: one thing a frame drew, and the click point for a frame (top-left origin).
        public class Drawn
        {
            public string kind, text, style;
            public Rect rect;
            public override string ToString() { return kind + " \"" + text + "\"" + (style == null ? "" : " (" + style + ")") + " at " + rect; }
        }

        public static readonly List<Drawn> drawn = new List<Drawn>();
        public static Vector2? click;

        public static GUISkin skin { get; set; }
        public static Matrix4x4 matrix { get; set; }

        static void Record(string kind, Rect rect, string text, GUIStyle style = null)
        {
            drawn.Add(new Drawn { kind = kind, rect = rect, text = text, style = style == null ? null : style.name });
        }

        // True when this frame's click falls inside; the click is used up.
        public static bool Button(Rect position, string text, GUIStyle style = null)
        {
            Record("button", position, text, style);
            if (click == null || !position.Contains(click.Value)) return false;
            click = null;
            return true;
        }

        public static bool Button(Rect position, Texture image, GUIStyle style = null)
        {
            return Button(position, image == null ? "" : image.name, style);
        }

        public static void Label(Rect position, string text, GUIStyle style = null) { Record("label", position, text, style); }
        public static void DrawTexture(Rect position, Texture image) { Record("texture", position, image == null ? "" : image.name); }
    }

    public class GUIStyle
    {
        public string name = "";
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = new GUIStyle[0];
    }

    public class Texture : Object
    {
        public float mipMapBias { get; set; }
    }

    public class Texture2D : Texture { }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones { get; set; } = new Transform[0];
    }

    public class GUITexture : Behaviour
    {
        public Texture texture { get; set; }
        public Rect pixelInset { get; set; }
    }
}
