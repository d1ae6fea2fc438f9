// Stand-in for Unity's UnityEngine.RectTransform, Canvas and UIVertex (property bags): not Unity's code.

namespace UnityEngine
{
    // A UI object's transform. anchoredPosition is read as the local x/y position (anchors taken as coinciding);
    // offsetMin/offsetMax are derived from anchoredPosition, sizeDelta and pivot.
    public class RectTransform : Transform
    {
        public RectTransform() { }

        Vector2 m_SizeDelta;
        Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

        public Vector2 anchoredPosition
        {
            get { var p = localPosition; return new Vector2(p.x, p.y); }
            set { var p = localPosition; localPosition = new Vector3(value.x, value.y, p.z); }
        }

        public Vector2 sizeDelta { get => m_SizeDelta; set => m_SizeDelta = value; }
        public Vector2 pivot { get => m_Pivot; set => m_Pivot = value; }

        public Vector2 offsetMin
        {
            get { var a = anchoredPosition; return new Vector2(a.x - m_SizeDelta.x * m_Pivot.x, a.y - m_SizeDelta.y * m_Pivot.y); }
            set { SetOffsets(value, offsetMax); }
        }

        public Vector2 offsetMax
        {
            get { var a = anchoredPosition; return new Vector2(a.x + m_SizeDelta.x * (1 - m_Pivot.x), a.y + m_SizeDelta.y * (1 - m_Pivot.y)); }
            set { SetOffsets(offsetMin, value); }
        }

        void SetOffsets(Vector2 min, Vector2 max)
        {
            m_SizeDelta = new Vector2(max.x - min.x, max.y - min.y);
            anchoredPosition = new Vector2(min.x + m_SizeDelta.x * m_Pivot.x, min.y + m_SizeDelta.y * m_Pivot.y);
        }
    }

    public class Canvas : Behaviour
    {
        public bool overrideSorting;

        // Nothing is laid out here, so there is nothing to bring up to date.
        public static void ForceUpdateCanvases() { }
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }
}
