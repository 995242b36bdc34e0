// Stand-in for the Unity engine's GUI (namespace UnityEngine): GUI textures placed in viewport
// units, textures and fonts as blank placeholders, and the immediate-mode GUI, which draws
// nothing but keeps what the last frame drew for the runner to show.
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Font : Object
    {
    }

    public class GUIText : Component
    {
    }

    public class GUITexture : Component
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;

        // The position in viewport units times the screen size, plus the inset; the scale times
        // the screen size is added to the size, centred.
        public Rect GetScreenRect()
        {
            Vector3 p = transform.position, s = transform.localScale;
            float w = s.x * Screen.width, h = s.y * Screen.height;
            return new Rect(p.x * Screen.width + pixelInset.x - w / 2, p.y * Screen.height + pixelInset.y - h / 2,
                pixelInset.width + w, pixelInset.height + h);
        }

        public bool HitTest(Vector3 screenPosition) => GetScreenRect().Contains(screenPosition);
    }

    public class RectOffset
    {
        public int left, right, top, bottom;

        public RectOffset(int left, int right, int top, int bottom)
        {
            this.left = left; this.right = right; this.top = top; this.bottom = bottom;
        }
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public Font font;
        public int fontSize;
        public RectOffset padding = new RectOffset(0, 0, 0, 0);
        public GUIStyleState normal = new GUIStyleState();
    }

    // One thing that OnGUI drew: a label's text or a texture's name, its rect (y from the top) and
    // the rotation of the GUI matrix in degrees.
    public record Drawn(string kind, Rect rect, string content, float angle);

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static readonly List<Drawn> drawn = new List<Drawn>();

        internal static void BeginFrame()
        {
            drawn.Clear();
            matrix = Matrix4x4.identity;
        }

        // True when the mouse is released inside the rect.
        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            drawn.Add(new Drawn("button", position, image?.name, matrix.angle));
            var mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
            return Input.GetMouseButtonUp(0) && position.Contains(mouse);
        }

        public static void Label(Rect position, string text) => Label(position, text, null);
        public static void Label(Rect position, string text, GUIStyle style) =>
            drawn.Add(new Drawn("label", position, text, matrix.angle));

        public static void DrawTexture(Rect position, Texture image) =>
            drawn.Add(new Drawn("texture", position, image?.name, matrix.angle));
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) =>
            GUI.matrix.m = GUI.matrix.m * N.Matrix3x2.CreateRotation(angle * Mathf.Deg2Rad, new N.Vector2(pivotPoint.x, pivotPoint.y));
    }
}
