// Stand-in for the game engine's immediate-mode GUI and gizmos (UnityEngine). Nothing is drawn:
// each call adds a line to Host.Drawn (gizmos to Host.Gizmos), and a button reports the host's
// click when it falls inside it.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FontStyle { Normal, BoldAndItalic }

    public enum ScaleMode { ScaleToFit }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState hover = new GUIStyleState();
        public GUIStyleState active = new GUIStyleState();
        public int fontSize;
        public FontStyle fontStyle;
        public Font font;
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        /// <summary>Screen place of the open group's or window's corner, and of those it sits in.</summary>
        static Vector2 origin;
        static readonly Stack<Vector2> outer = new Stack<Vector2>();

        /// <summary>Adds "KIND LABEL X,Y,W,H" in screen coordinates and returns the screen rect.</summary>
        static Rect Record(string kind, Object art, string text, Rect position)
        {
            var onScreen = new Rect(position.x + origin.x, position.y + origin.y, position.width, position.height);
            Host.Drawn.Add($"{kind} {(art ? art.name : "'" + text + "'")} {onScreen}");
            return onScreen;
        }

        static bool Clicked(Rect onScreen) => Host.Click && onScreen.Contains(Host.Pointer);

        public static void Box(Rect position, string text) => Box(position, text, null);

        public static void Box(Rect position, string text, GUIStyle style) =>
            Record("Box", style?.normal.background, text, position);

        public static bool Button(Rect position, string text) => Button(position, text, null);

        public static bool Button(Rect position, string text, GUIStyle style) =>
            Clicked(Record("Button", style?.normal.background, text, position));

        public static void Label(Rect position, string text) => Record("Label", null, text, position);

        public static void DrawTexture(Rect position, Texture image) => Record("DrawTexture", image, "", position);

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) =>
            DrawTexture(position, image);

        /// <summary>Draws the window, then calls its function with the window's corner as origin.</summary>
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Record("Window", null, text, clientRect);
            BeginGroup(clientRect);
            func(id);
            EndGroup();
            return clientRect;
        }

        /// <summary>The index of the clicked cell, laid out xCount to a row; else the one selected.</summary>
        public static int SelectionGrid(Rect position, int selected, Texture[] images, int xCount)
        {
            Rect onScreen = Record("SelectionGrid", null, "", position);
            if (!Clicked(onScreen))
                return selected;
            int rows = (images.Length + xCount - 1) / xCount;
            int cell = (int)((Host.Pointer.y - onScreen.y) / (onScreen.height / rows)) * xCount
                + (int)((Host.Pointer.x - onScreen.x) / (onScreen.width / xCount));
            return cell < images.Length ? cell : selected;
        }

        public static void BeginGroup(Rect position)
        {
            outer.Push(origin);
            origin = new Vector2(origin.x + position.x, origin.y + position.y);
        }

        public static void BeginGroup(Rect position, GUIStyle style) => BeginGroup(position);

        public static void EndGroup() => origin = outer.Pop();
    }

    public static class Gizmos
    {
        public static Color color = Color.white;

        public static void DrawSphere(Vector3 center, float radius) => Host.Gizmos.Add($"Sphere {center} {radius} {color}");

        public static void DrawLine(Vector3 from, Vector3 to) => Host.Gizmos.Add($"Line {from} {to} {color}");
    }
}
