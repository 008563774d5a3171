// Stand-in for the Unity engine: immediate-mode GUI, drawn as a list of lines. Not Unity's code;
// only what the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Records each call of an OnGUI pass (kind, Rect in the script's units, text or texture). A
    /// tap is mapped through the inverse of matrix into the first button that holds it.
    /// </summary>
    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;
        internal static readonly List<string> drawn = new List<string>();
        internal static Vector3? click;
        internal static string typed;

        static void Draw(string kind, Rect r, string text)
        {
            drawn.Add(kind + " (" + r.x + ", " + r.y + ", " + r.width + ", " + r.height + ") " + text);
        }

        public static void DrawTexture(Rect position, Texture2D image)
        {
            Draw("Texture", position, image.name);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Draw("Label", position, text);
        }

        public static bool Button(Rect position, Texture2D image, GUIStyle style)
        {
            return Button(position, image.name, style);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Draw("Button", position, text);
            if (click == null)
            {
                return false;
            }
            float x = (click.Value.x - matrix.position.x) / matrix.scale.x;
            float y = (click.Value.y - matrix.position.y) / matrix.scale.y;
            if (x < position.x || y < position.y || x >= position.x + position.width || y >= position.y + position.height)
            {
                return false;
            }
            click = null;
            return true;
        }

        public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
        {
            if (typed != null)
            {
                text += typed;
                text = text.Length > maxLength ? text.Substring(0, maxLength) : text;
                typed = null;
            }
            Draw("TextField", position, text);
            return text;
        }
    }

    public class GUIStyle
    {
    }

    public class Texture2D
    {
        public string name;
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 zero => new Vector3();
    }

    /// <summary>Only the identity rotation is used, so it holds nothing.</summary>
    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    /// <summary>A translation and a scale: the scripts rotate nothing.</summary>
    public struct Matrix4x4
    {
        internal Vector3 position, scale;
        public static Matrix4x4 identity => TRS(Vector3.zero, Quaternion.identity, new Vector3 { x = 1, y = 1, z = 1 });

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            return new Matrix4x4 { position = pos, scale = s };
        }
    }

    public static class Screen
    {
        public static int width = 400;
        public static int height = 640;
        public static int sleepTimeout;
    }
}
