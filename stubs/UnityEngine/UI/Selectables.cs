// Stands in for UnityEngine.UI selectables (Selectable, Button, Dropdown, InputField): values and events only, no input.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    /// <summary>The host's tap is onClick.Invoke(), which runs the game's listeners in order.</summary>
    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
    }

    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
            public string text { get; set; }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int> { }

        // The caption lives on a child Text in the absent scene; serialized so a built object gets one.
        [SerializeField] Text m_CaptionText;
        List<OptionData> m_Options = new List<OptionData>();
        int m_Value;

        public Text captionText { get { return m_CaptionText; } set { m_CaptionText = value; } }

        // The filler leaves stand-in fields alone, so a built (open) dropdown gets its caption child here.
        void Awake() { if (m_CaptionText == null && gameObject.open) m_CaptionText = ChildText(this, "Label"); }

        internal static Text ChildText(Component owner, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(owner.transform, false);
            return go.AddComponent<Text>();
        }
        public List<OptionData> options { get { return m_Options; } set { m_Options = value; } }
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();

        /// <summary>Clamped to the options; a change shows the new caption and runs onValueChanged.</summary>
        public int value
        {
            get { return m_Value; }
            set
            {
                int v = Mathf.Clamp(value, 0, Math.Max(0, m_Options.Count - 1));
                if (v == m_Value) return;
                m_Value = v;
                RefreshShownValue();
                onValueChanged.Invoke(m_Value);
            }
        }

        public void RefreshShownValue()
        {
            if (m_CaptionText != null)
                m_CaptionText.text = m_Value < m_Options.Count ? m_Options[m_Value].text : "";
        }
    }

    public class InputField : Selectable
    {
        [Serializable]
        public class OnChangeEvent : UnityEvent<string> { }

        // In a default-made field the placeholder is a child Text; serialized so a built object gets one.
        [SerializeField] Text m_Placeholder;
        string m_Text = "";

        public Graphic placeholder { get { return m_Placeholder; } set { m_Placeholder = value as Text; } }

        void Awake() { if (m_Placeholder == null && gameObject.open) m_Placeholder = Dropdown.ChildText(this, "Placeholder"); }
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();

        /// <summary>Setting a different text runs onValueChanged, as Unity's setter does.</summary>
        public string text
        {
            get { return m_Text; }
            set
            {
                var v = value ?? "";
                if (v == m_Text) return;
                m_Text = v;
                onValueChanged.Invoke(m_Text);
            }
        }
    }
}
