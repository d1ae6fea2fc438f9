// Stand-in for Unity's UnityEngine.RectTransform, Canvas and UIVertex (property bags): not Unity's code.

namespace UnityEngine
{
    // A UI object's transform. anchoredPosition is read as the local x/y position (anchors taken as coinciding);
    // offsetMin/offsetMax are derived from anchoredPosition, sizeDelta and a centred pivot.
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Vector2 anchoredPosition
        {
            get { var p = localPosition; return new Vector2(p.x, p.y); }
            set { var p = localPosition; localPosition = new Vector3(value.x, value.y, p.z); }
        }

        public Vector2 offsetMin
        {
            get { var a = anchoredPosition; return new Vector2(a.x - sizeDelta.x * 0.5f, a.y - sizeDelta.y * 0.5f); }
            set { SetOffsets(value, offsetMax); }
        }

        public Vector2 offsetMax
        {
            get { var a = anchoredPosition; return new Vector2(a.x + sizeDelta.x * 0.5f, a.y + sizeDelta.y * 0.5f); }
            set { SetOffsets(offsetMin, value); }
        }

        void SetOffsets(Vector2 min, Vector2 max)
        {
            sizeDelta = new Vector2(max.x - min.x, max.y - min.y);
            anchoredPosition = new Vector2((min.x + max.x) * 0.5f, (min.y + max.y) * 0.5f);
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
