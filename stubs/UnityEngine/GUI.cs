// Stand-in for Unity's engine (UnityEngine), not Unity: the immediate-mode GUI with no renderer.
// It takes the host's input the way Unity's does, one event a pass (a click, a text typed into the field
// at a point, a scrollbar's new value), and records each control drawn so that the host can find and show it.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft,
        MiddleLeft,
        MiddleCenter
    }

    public enum ScaleMode
    {
        StretchToFill
    }

    // a blank placeholder: the art is not in the repo
    public class Texture : Object
    {
    }

    public class GUIContent
    {
        public string text;

        public GUIContent(string text)
        {
            this.text = text;
        }
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public float fixedWidth;
        public GUIStyleState normal = new GUIStyleState();

        public GUIStyle()
        {
        }

        public GUIStyle(GUIStyle other)
        {
            alignment = other.alignment;
            fontSize = other.fontSize;
            fixedWidth = other.fixedWidth;
            normal.textColor = other.normal.textColor;
        }

        // no fonts: a line is 1.25 font sizes high and a character half a font size wide (size 13 when it is 0, Unity's default)
        public float CalcHeight(GUIContent content, float width)
        {
            return (fontSize > 0 ? fontSize : 13) * 1.25f;
        }

        public Vector2 CalcSize(GUIContent content)
        {
            return new Vector2(content.text.Length * (fontSize > 0 ? fontSize : 13) / 2f, CalcHeight(content, 0));
        }
    }

    public class GUISkin
    {
        public GUIStyle textField = new GUIStyle();
        public GUIStyle button = new GUIStyle();
        public GUIStyle label = new GUIStyle();
        public GUIStyle verticalScrollbar = new GUIStyle();
        public GUIStyle verticalScrollbarThumb = new GUIStyle();
    }

    // a control drawn in a pass: its kind ("button", "field", "label" or "scrollbar"), where, and its texture's name or text
    public class GUIControl
    {
        public string kind;
        public Rect rect;
        public string name;
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        // the host's input for the next pass: "click", "type" or "scroll" at a point, with the text typed or the value
        public static string inputKind;
        public static Vector2 inputPoint;
        public static string inputText;
        public static float inputValue;
        public static List<GUIControl> drawn = new List<GUIControl>();

        public static bool Button(Rect position, Texture image)
        {
            return Button(position, image.name);
        }

        public static bool Button(Rect position, string text)
        {
            Draw("button", position, text);
            return Take("click", position);
        }

        public static string TextField(Rect position, string text, GUIStyle style)
        {
            if (Take("type", position))
            {
                text = inputText;
            }
            Draw("field", position, text);
            return text;
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Draw("label", position, text);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
        {
        }

        public static float VerticalScrollbar(Rect position, float value, float size, float topValue, float bottomValue)
        {
            if (Take("scroll", position))
            {
                value = inputValue;
            }
            value = Math.Max(topValue, Math.Min(value, bottomValue - size));
            Draw("scrollbar", position, value.ToString(CultureInfo.InvariantCulture));
            return value;
        }

        private static void Draw(string kind, Rect position, string name)
        {
            drawn.Add(new GUIControl { kind = kind, rect = position, name = name });
        }

        private static bool Take(string kind, Rect position)
        {
            if (inputKind != kind || !position.Contains(inputPoint))
            {
                return false;
            }
            inputKind = null;
            return true;
        }
    }

    public static class GUIUtility
    {
        // the clipboard, held here for the host to show
        public static string systemCopyBuffer = "";
    }
}
