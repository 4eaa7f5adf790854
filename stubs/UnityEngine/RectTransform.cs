// Stand-in for UnityEngine.RectTransform (Unity engine): UI layout rectangle (anchors, offsets, size)
using System;

namespace UnityEngine
{
    /// <summary>
    /// localPosition is derived from anchoredPosition and the parent's rect, as in Unity (no RectTransform parent:
    /// anchoredPosition = localPosition). A root screen-space Canvas drives its own RectTransform like Unity's
    /// overlay canvas: rect = the screen, centre at world (Screen.width/2, Screen.height/2), so the world x/y of
    /// any point of a screen-space UI are its screen pixels (camera placement of ScreenSpaceCamera is ignored).
    /// </summary>
    public sealed class RectTransform : Transform
    {
        Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        Vector2 m_AnchoredPosition;
        Vector2 m_SizeDelta = new Vector2(100f, 100f);
        Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

        internal override void CopyLocalFrom(Transform other)
        {
            base.CopyLocalFrom(other);
            if (other is RectTransform r)
            {
                m_AnchorMin = r.m_AnchorMin;
                m_AnchorMax = r.m_AnchorMax;
                m_AnchoredPosition = r.m_AnchoredPosition;
                m_SizeDelta = r.m_SizeDelta;
                m_Pivot = r.m_Pivot;
            }
            else
            {
                Vector3 p = other.m_LocalPosition;
                m_AnchoredPosition = Vector2.zero;
                m_AnchoredPosition = new Vector2(p.x, p.y) - AnchorReference();
            }
        }

        public Vector2 anchorMin { get { return m_AnchorMin; } set { m_AnchorMin = value; } }
        public Vector2 anchorMax { get { return m_AnchorMax; } set { m_AnchorMax = value; } }
        public Vector2 anchoredPosition { get { return m_AnchoredPosition; } set { m_AnchoredPosition = value; } }
        public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }
        public Vector2 pivot { get { return m_Pivot; } set { m_Pivot = value; } }

        public Vector2 offsetMin
        {
            get { return m_AnchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot); }
            set
            {
                Vector2 offset = value - offsetMin;
                m_SizeDelta -= offset;
                m_AnchoredPosition += Vector2.Scale(offset, Vector2.one - m_Pivot);
            }
        }

        public Vector2 offsetMax
        {
            get { return m_AnchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot); }
            set
            {
                Vector2 offset = value - offsetMax;
                m_SizeDelta += offset;
                m_AnchoredPosition += Vector2.Scale(offset, m_Pivot);
            }
        }

        /// <summary>The parent's rect in the parent's local space (empty without a RectTransform parent).</summary>
        Rect ParentRect => m_Parent is RectTransform pr ? pr.rect : new Rect(0f, 0f, 0f, 0f);

        /// <summary>A root canvas in a screen-space mode: its rect and position follow the screen.</summary>
        bool IsScreenCanvas
        {
            get
            {
                if (m_GameObject is null) return false;
                Canvas canvas = m_GameObject.GetComponent<Canvas>();
                return canvas != null && canvas.renderMode != RenderMode.WorldSpace && canvas.isRootCanvas;
            }
        }

        Vector2 AnchorReference()
        {
            Rect pr = ParentRect;
            Vector2 a = m_AnchorMin + Vector2.Scale(m_AnchorMax - m_AnchorMin, m_Pivot);
            return new Vector2(pr.x + pr.width * a.x, pr.y + pr.height * a.y);
        }

        public Rect rect
        {
            get
            {
                if (IsScreenCanvas) return new Rect(-Screen.width * 0.5f, -Screen.height * 0.5f, Screen.width, Screen.height);
                Rect pr = ParentRect;
                Vector2 size = new Vector2(pr.width * (m_AnchorMax.x - m_AnchorMin.x), pr.height * (m_AnchorMax.y - m_AnchorMin.y)) + m_SizeDelta;
                return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
            }
        }

        internal override Vector3 LocalPos
        {
            get
            {
                if (IsScreenCanvas)
                {
                    Vector3 centre = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f);
                    return m_Parent is null ? centre : m_Parent.InverseTransformPoint(centre);
                }
                Vector2 p = AnchorReference() + m_AnchoredPosition;
                return new Vector3(p.x, p.y, m_LocalPosition.z);
            }
            set
            {
                if (IsScreenCanvas) return;
                m_AnchoredPosition = new Vector2(value.x, value.y) - AnchorReference();
                m_LocalPosition.z = value.z;
            }
        }
    }
}
