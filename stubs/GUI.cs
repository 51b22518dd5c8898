// Stand-in for the Unity engine's immediate-mode GUI (GUI, GUIStyle), written from the scripts'
// calls and Unity's documented behaviour. Each draw is kept in Engine.draws with its screen rect.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Texture2D background { get; set; }
        public Color textColor { get; set; }
    }

    [Serializable]
    public class GUIStyle
    {
        public GUIStyleState normal { get; } = new GUIStyleState();
        public GUIStyleState hover { get; } = new GUIStyleState();
        public GUIStyleState active { get; } = new GUIStyleState();
        public int fontSize { get; set; }
        public Font font { get; set; }
        public FontStyle fontStyle { get; set; }

        /// <summary>A style named in the skin; the stand-in's skin holds plain styles.</summary>
        public static implicit operator GUIStyle(string str) => new GUIStyle();
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        static readonly Stack<(float x, float y)> groups = new Stack<(float, float)>();
        static (float x, float y) origin;

        static Rect Place(Rect r) => new Rect(r.x + origin.x, r.y + origin.y, r.width, r.height);

        static void Draw(Rect r, string what) => Engine.draws.Add((Place(r), what));

        /// <summary>A null texture draws nothing.</summary>
        public static void DrawTexture(Rect position, Texture image)
        {
            if (image != null) Draw(position, image.name);
        }

        public static void Box(Rect position, string text, GUIStyle style) => Draw(position, text);

        public static bool Button(Rect position, string text, GUIStyle style) =>
            Press(position, style.normal.background != null ? style.normal.background.name : text);

        public static bool Button(Rect position, Texture image, GUIStyle style) =>
            Press(position, image != null ? image.name : "");

        /// <summary>True when this frame's tap falls inside; the first such button takes the tap.</summary>
        static bool Press(Rect position, string what)
        {
            Draw(position, what);
            var r = Place(position);
            if (Engine.tap is not (float x, float y) || !r.Contains(x, y)) return false;
            Engine.tap = null;
            return true;
        }

        /// <summary>What is drawn until EndGroup is placed relative to the group's rect.</summary>
        public static void BeginGroup(Rect position)
        {
            var r = Place(position);
            groups.Push(origin);
            origin = (r.x, r.y);
        }

        public static void EndGroup()
        {
            origin = groups.Pop();
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Draw(clientRect, text);
            BeginGroup(clientRect);
            func(id);
            EndGroup();
            return clientRect;
        }
    }
}
