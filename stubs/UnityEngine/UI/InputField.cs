// Stand-in for UnityEngine.UI.InputField (Unity UI): an editable text; setting text applies the limit and number rules, updates the label and sends onValueChanged.
using System;
using System.Text;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public enum ContentType
        {
            Standard,
            IntegerNumber,
            DecimalNumber,
            Alphanumeric,
            Password,
            Pin
        }

        public enum LineType
        {
            SingleLine
        }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [SerializeField] protected Text m_TextComponent;
        [SerializeField] protected Graphic m_Placeholder;
        [SerializeField] private ContentType m_ContentType = ContentType.Standard;
        [SerializeField] private LineType m_LineType = LineType.SingleLine;
        [SerializeField] private int m_CharacterLimit;
        [SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField] protected string m_Text = string.Empty;

        /// <summary>Setting it keeps what the content type allows, cuts to characterLimit, updates the label and sends onValueChanged.</summary>
        public string text
        {
            get { return m_Text; }
            set { SetText(value, true); }
        }

        public OnChangeEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            UpdateLabel();
        }

        private void SetText(string value, bool sendCallback)
        {
            value = (value ?? string.Empty).Replace("\0", string.Empty);
            if (m_LineType == LineType.SingleLine)
            {
                value = value.Replace("\n", string.Empty).Replace("\t", string.Empty);
            }
            StringBuilder kept = new StringBuilder();
            foreach (char ch in value)
            {
                if (m_CharacterLimit > 0 && kept.Length >= m_CharacterLimit)
                {
                    break;
                }
                if (IsAllowed(kept, ch))
                {
                    kept.Append(ch);
                }
            }
            string result = kept.ToString();
            if (result == m_Text)
            {
                return;
            }
            m_Text = result;
            UpdateLabel();
            if (sendCallback)
            {
                m_OnValueChanged.Invoke(m_Text);
            }
        }

        /// <summary>Unity's character validation for the number and pin content types; other types take any character.</summary>
        private bool IsAllowed(StringBuilder kept, char ch)
        {
            switch (m_ContentType)
            {
                case ContentType.IntegerNumber:
                    return char.IsDigit(ch) || (ch == '-' && kept.Length == 0);
                case ContentType.DecimalNumber:
                    return char.IsDigit(ch) || (ch == '-' && kept.Length == 0) || (ch == '.' && kept.ToString().IndexOf('.') < 0);
                case ContentType.Pin:
                    return char.IsDigit(ch);
                case ContentType.Alphanumeric:
                    return char.IsLetterOrDigit(ch);
                default:
                    return true;
            }
        }

        private void UpdateLabel()
        {
            if (m_TextComponent != null)
            {
                m_TextComponent.text = m_ContentType == ContentType.Password
                    ? new string('*', m_Text.Length)
                    : m_Text;
            }
            if (m_Placeholder != null)
            {
                m_Placeholder.enabled = string.IsNullOrEmpty(m_Text);
            }
        }
    }
}
