// Stand-in for the game engine's immediate-mode GUI style. Sizes come from a plain monospaced model:
// a character is fontSize/2 wide and a line fontSize high, plus padding. Drawing draws nothing.
using System;

namespace UnityEngine
{
    public enum ImagePosition { ImageLeft = 0, ImageAbove = 1, ImageOnly = 2, TextOnly = 3 }
    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
    public enum TextClipping { Overflow = 0, Clip = 1 }
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

    public class GUIContent
    {
        public string text = string.Empty;
        /// <summary>
        /// Only text is kept here; Unity's GUIContent also carries an image and a tooltip.
        /// </summary>
        public GUIContent(string text) { this.text = text ?? string.Empty; }
    }

    /// <summary>
    /// This holds no background or text colour, unlike Unity's GUIStyleState, so copying it copies
    /// no state.
    /// </summary>
    public sealed class GUIStyleState
    {
        public GUIStyleState Copy() { return (GUIStyleState)MemberwiseClone(); }
    }

    public sealed class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
        public int horizontal { get { return left + right; } }
        public int vertical { get { return top + bottom; } }
    }

    public sealed class GUIStyle
    {
        public string name = string.Empty;
        public ImagePosition imagePosition;
        public TextAnchor alignment;
        public bool wordWrap;
        public TextClipping clipping;
        public Vector2 contentOffset;
        public float fixedWidth;
        public float fixedHeight;
        public bool stretchWidth = true;
        public bool stretchHeight;
        public int fontSize;
        public FontStyle fontStyle;
        public bool richText = true;
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState(), onNormal = new GUIStyleState();
        public GUIStyleState onHover = new GUIStyleState(), onActive = new GUIStyleState(), focused = new GUIStyleState(), onFocused = new GUIStyleState();
        public RectOffset border = new RectOffset(), margin = new RectOffset(), padding = new RectOffset(), overflow = new RectOffset();
        public Font font;

        public static GUIStyle none { get; } = new GUIStyle();

        public GUIStyle() { }

        public GUIStyle(GUIStyle other)
        {
            name = other.name; imagePosition = other.imagePosition; alignment = other.alignment; wordWrap = other.wordWrap;
            clipping = other.clipping; contentOffset = other.contentOffset; fixedWidth = other.fixedWidth; fixedHeight = other.fixedHeight;
            stretchWidth = other.stretchWidth; stretchHeight = other.stretchHeight; fontSize = other.fontSize; fontStyle = other.fontStyle;
            richText = other.richText; font = other.font;
            normal = other.normal.Copy(); hover = other.hover.Copy(); active = other.active.Copy(); onNormal = other.onNormal.Copy();
            onHover = other.onHover.Copy(); onActive = other.onActive.Copy(); focused = other.focused.Copy(); onFocused = other.onFocused.Copy();
            border = Copy(other.border); margin = Copy(other.margin); padding = Copy(other.padding); overflow = Copy(other.overflow);
        }

        static RectOffset Copy(RectOffset r) { return new RectOffset(r.left, r.right, r.top, r.bottom); }

        /// <summary>
        /// A fontSize of 0 gives a fixed 12 here, so a line is 12 high and a character 6 wide; in
        /// Unity 0 means the font's own default size.
        /// </summary>
        float size { get { return fontSize > 0 ? fontSize : 12; } }
        float charWidth { get { return size / 2; } }
        public float lineHeight { get { return size; } }
        public bool isHeightDependantOnWidth { get { return fixedHeight == 0 && wordWrap && imagePosition != ImagePosition.ImageOnly; } }

        static string[] Lines(GUIContent content) { return (content.text ?? string.Empty).Split('\n'); }

        public Vector2 CalcSize(GUIContent content)
        {
            string[] lines = Lines(content);
            int longest = 0;
            foreach (string l in lines) longest = Math.Max(longest, l.Length);
            float w = fixedWidth != 0 ? fixedWidth : longest * charWidth + padding.horizontal;
            float h = fixedHeight != 0 ? fixedHeight : lines.Length * lineHeight + padding.vertical;
            return new Vector2(w, h);
        }

        public float CalcHeight(GUIContent content, float width)
        {
            if (fixedHeight != 0) return fixedHeight;
            string[] lines = Lines(content);
            if (!wordWrap) return lines.Length * lineHeight + padding.vertical;
            int perLine = Math.Max(1, (int)Math.Floor((width - padding.horizontal) / charWidth));
            int count = 0;
            foreach (string l in lines) count += Math.Max(1, (l.Length + perLine - 1) / perLine);
            return count * lineHeight + padding.vertical;
        }

        public void CalcMinMaxWidth(GUIContent content, out float minWidth, out float maxWidth)
        {
            maxWidth = CalcSize(content).x;
            int longestWord = 0;
            foreach (string word in (content.text ?? string.Empty).Split(' ', '\n')) longestWord = Math.Max(longestWord, word.Length);
            minWidth = wordWrap && fixedWidth == 0 ? longestWord * charWidth + padding.horizontal : maxWidth;
        }

        public Vector2 CalcScreenSize(Vector2 contentSize)
        {
            return new Vector2(fixedWidth != 0 ? fixedWidth : contentSize.x + padding.horizontal, fixedHeight != 0 ? fixedHeight : contentSize.y + padding.vertical);
        }

        public Vector2 GetCursorPixelPosition(Rect position, GUIContent content, int cursorStringIndex)
        {
            string text = (content.text ?? string.Empty);
            cursorStringIndex = Math.Max(0, Math.Min(cursorStringIndex, text.Length));
            string before = text.Substring(0, cursorStringIndex);
            int line = before.Split('\n').Length - 1;
            int column = cursorStringIndex - (before.LastIndexOf('\n') + 1);
            return new Vector2(position.x + padding.left + contentOffset.x + column * charWidth, position.y + padding.top + contentOffset.y + line * lineHeight);
        }

        public int GetCursorStringIndex(Rect position, GUIContent content, Vector2 cursorPixelPosition)
        {
            string[] lines = Lines(content);
            int line = (int)Math.Floor((cursorPixelPosition.y - position.y - padding.top - contentOffset.y) / lineHeight);
            line = Math.Max(0, Math.Min(line, lines.Length - 1));
            int column = (int)Math.Round((cursorPixelPosition.x - position.x - padding.left - contentOffset.x) / charWidth);
            column = Math.Max(0, Math.Min(column, lines[line].Length));
            int index = column;
            for (int i = 0; i < line; i++) index += lines[i].Length + 1;
            return index;
        }

        public void Draw(Rect position, GUIContent content, int controlID) { }
        public void Draw(Rect position, GUIContent content, int controlID, bool on) { }
        public void Draw(Rect position, bool isHover, bool isActive, bool on, bool hasKeyboardFocus) { }
        public void Draw(Rect position, string text, bool isHover, bool isActive, bool on, bool hasKeyboardFocus) { }
        public void Draw(Rect position, Texture image, bool isHover, bool isActive, bool on, bool hasKeyboardFocus) { }
        public void Draw(Rect position, GUIContent content, bool isHover, bool isActive, bool on, bool hasKeyboardFocus) { }
        public void DrawCursor(Rect position, GUIContent content, int controlID, int character) { }
        public void DrawWithTextSelection(Rect position, GUIContent content, int controlID, int firstSelectedCharacter, int lastSelectedCharacter) { }

        public override string ToString() { return string.Format("GUIStyle '{0}'", name); }
    }
}
