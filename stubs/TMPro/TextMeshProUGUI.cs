// Stand-in for TextMesh Pro's UI text component (text and a fixed-metric size estimate, no glyph rendering).
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public enum TextAlignmentOptions
    {
        TopLeft,
        Top,
        Left,
        Center,
        MidlineLeft,
        Midline,
        Right
    }

    public class TextMeshProUGUI : Graphic
    {
        // Fixed metrics instead of a font: every visible character is fontSize * 0.5 wide, a line is fontSize * 1.2 high.
        private const float GlyphWidthPerSize = 0.5f;
        private const float LineHeightPerSize = 1.2f;
        private static readonly Regex sTags = new Regex("<[^<>]*>");

        [SerializeField] private string mText = "";

        public string text
        {
            get { return mText; }
            set { mText = value ?? ""; }
        }

        public void SetText(string text)
        {
            this.text = text;
        }

        [field: SerializeField] public TextAlignmentOptions alignment { get; set; } = TextAlignmentOptions.TopLeft;

        [field: SerializeField] public float fontSize { get; set; } = 36f;

        public float preferredWidth
        {
            get
            {
                int longest = 0;
                foreach (string line in Lines())
                {
                    longest = System.Math.Max(longest, line.Length);
                }
                return longest * fontSize * GlyphWidthPerSize;
            }
        }

        public float preferredHeight => Lines().Length * fontSize * LineHeightPerSize;

        private string[] Lines()
        {
            return mText.Length == 0 ? new string[0] : sTags.Replace(mText, "").Split('\n');
        }
    }
}
