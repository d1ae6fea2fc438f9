// Stand-in for Unity's UnityEngine.UI (Text, Image, Button, Toggle, Slider, ScrollRect...; property bags, events that fire): not Unity's code.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        string m_Text = "";
        public string text { get => m_Text; set => m_Text = value ?? ""; }
    }

    public class Image : Graphic
    {
        float m_FillAmount = 1f;
        public Sprite sprite;
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Button : MonoBehaviour
    {
        UnityEvent m_OnClick;
        public bool interactable = true;
        public UnityEvent onClick => UnityEventBase.Own(ref m_OnClick, this);
    }

    public class Toggle : MonoBehaviour
    {
        UnityEvent<bool> m_OnValueChanged;
        public bool isOn;
        public UnityEvent<bool> onValueChanged => UnityEventBase.Own(ref m_OnValueChanged, this);
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }

    public class Scrollbar : MonoBehaviour
    {
        float m_Value;
        public float value { get => m_Value; set => m_Value = Mathf.Clamp01(value); }
    }

    public class ScrollRect : MonoBehaviour
    {
        public bool horizontal = true;
        float m_VerticalNormalizedPosition = 1f;
        UnityEvent<Vector2> m_OnValueChanged;
        public UnityEvent<Vector2> onValueChanged => UnityEventBase.Own(ref m_OnValueChanged, this);

        // Moving the content tells the listeners, as a drag would.
        public float verticalNormalizedPosition
        {
            get => m_VerticalNormalizedPosition;
            set
            {
                if (m_VerticalNormalizedPosition == value) return;
                m_VerticalNormalizedPosition = value;
                onValueChanged.Invoke(new Vector2(0f, value));
            }
        }
    }

    public class InputField : MonoBehaviour { }

    public class VerticalLayoutGroup : MonoBehaviour { }

    public class GraphicRaycaster : MonoBehaviour { }

    // Mesh effects (the game's Gradient) get their ModifyMesh called by nobody here: nothing is drawn.
    public class BaseMeshEffect : MonoBehaviour
    {
        public bool IsActive() => enabled && gameObject.activeInHierarchy;
        public virtual void ModifyMesh(VertexHelper vh) { }
    }

    public class VertexHelper
    {
        readonly List<UIVertex> vertices = new List<UIVertex>();

        public int currentVertCount => vertices.Count;
        public void PopulateUIVertex(ref UIVertex vertex, int i) => vertex = vertices[i];
        public void SetUIVertex(UIVertex vertex, int i) => vertices[i] = vertex;
        public void GetUIVertexStream(List<UIVertex> stream) { stream.Clear(); stream.AddRange(vertices); }
    }
}
