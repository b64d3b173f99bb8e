// Stands in for UnityEngine.UI graphics (Graphic, Text, Image, Mask): they keep the values the game sets and reads; nothing is drawn.
using System.Text.RegularExpressions;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        Color m_Color = Color.white;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        static readonly Regex RichTag = new Regex("<[^<>]*>");

        string m_Text = "";

        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }

        /// <summary>No glyphs here: the longest line's character count times half the font size (rich-text tags skipped, as the engine's default).</summary>
        public virtual float preferredWidth
        {
            get
            {
                var shown = RichTag.Replace(m_Text, "");
                int longest = 0;
                foreach (var line in shown.Split('\n'))
                    if (line.Length > longest) longest = line.Length;
                return longest * fontSize * 0.5f;
            }
        }
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        Sprite m_OverrideSprite;
        float m_FillAmount = 1f;

        public Sprite sprite { get; set; }
        public Sprite overrideSprite { get { return m_OverrideSprite ?? sprite; } set { m_OverrideSprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
        public bool preserveAspect { get; set; }

        /// <summary>Sizes the RectTransform to the shown sprite's pixel size, as Unity does.</summary>
        public void SetNativeSize()
        {
            var shown = overrideSprite;
            var rt = rectTransform;
            if (shown == null || rt == null) return;
            rt.sizeDelta = new Vector2(shown.rect.width, shown.rect.height);
        }
    }

    public class Mask : UIBehaviour { }
}
