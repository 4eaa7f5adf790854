// Stand-in for TMPro.TMP_Text, TextMeshPro and TextMeshProUGUI (TextMesh Pro): text components that keep their text; nothing is drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    /// <summary>Common base of the 3D and the UI text.</summary>
    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField] protected string m_text = string.Empty;

        public virtual string text
        {
            get { return m_text; }
            set { m_text = value ?? string.Empty; }
        }

        /// <summary>Same as setting text.</summary>
        public void SetText(string sourceText)
        {
            text = sourceText;
        }
    }

    /// <summary>Text in the 3D world (on a mesh).</summary>
    public class TextMeshPro : TMP_Text
    {
    }

    /// <summary>Text on a UI canvas.</summary>
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
