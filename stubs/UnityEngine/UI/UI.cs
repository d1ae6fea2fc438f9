// Stand-in for Unity's UnityEngine.UI (Text, Image, Button, Toggle, Slider, ScrollRect...; property bags, events that fire): not Unity's code.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        Color m_Color = Color.white;
        public virtual Color color { get => m_Color; set => m_Color = value; }
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        string m_Text = "";
        public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
    }

    public class Image : MaskableGraphic
    {
        Sprite m_Sprite;
        float m_FillAmount = 1f;
        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
    }

    public class RawImage : MaskableGraphic
    {
        Texture m_Texture;
        public Texture texture { get => m_Texture; set => m_Texture = value; }
    }

    public class Selectable : UIBehaviour
    {
        bool m_Interactable = true;
        public bool interactable { get => m_Interactable; set => m_Interactable = value; }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        ButtonClickedEvent m_OnClick;
        public ButtonClickedEvent onClick { get => UnityEventBase.Own(ref m_OnClick, this); set { m_OnClick = value; if (value != null) value.owner = this; } }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }

        bool m_IsOn;
        ToggleEvent m_OnValueChanged;
        public ToggleEvent onValueChanged { get => UnityEventBase.Own(ref m_OnValueChanged, this); set { m_OnValueChanged = value; if (value != null) value.owner = this; } }

        // Setting a new value tells the listeners, as a click would.
        public bool isOn
        {
            get => m_IsOn;
            set { if (m_IsOn == value) return; m_IsOn = value; onValueChanged.Invoke(value); }
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }

        float m_MinValue;
        float m_MaxValue = 1f;
        float m_Value;
        SliderEvent m_OnValueChanged;
        public SliderEvent onValueChanged { get => UnityEventBase.Own(ref m_OnValueChanged, this); set { m_OnValueChanged = value; if (value != null) value.owner = this; } }

        public float minValue { get => m_MinValue; set { m_MinValue = value; this.value = m_Value; } }
        public float maxValue { get => m_MaxValue; set { m_MaxValue = value; this.value = m_Value; } }

        public float value
        {
            get => m_Value;
            set
            {
                float v = Mathf.Clamp(value, m_MinValue, m_MaxValue);
                if (m_Value == v) return;
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Scrollbar : Selectable
    {
        public class ScrollEvent : UnityEvent<float> { }

        float m_Value;
        ScrollEvent m_OnValueChanged;
        public ScrollEvent onValueChanged { get => UnityEventBase.Own(ref m_OnValueChanged, this); set { m_OnValueChanged = value; if (value != null) value.owner = this; } }

        public float value
        {
            get => m_Value;
            set { float v = Mathf.Clamp01(value); if (m_Value == v) return; m_Value = v; onValueChanged.Invoke(v); }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        public bool horizontal = true;
        public bool vertical = true;
        Vector2 m_NormalizedPosition = new Vector2(0f, 1f);
        ScrollRectEvent m_OnValueChanged;
        public ScrollRectEvent onValueChanged { get => UnityEventBase.Own(ref m_OnValueChanged, this); set { m_OnValueChanged = value; if (value != null) value.owner = this; } }

        // Moving the content tells the listeners, as a drag would.
        public Vector2 normalizedPosition
        {
            get => m_NormalizedPosition;
            set { if (m_NormalizedPosition == value) return; m_NormalizedPosition = value; onValueChanged.Invoke(value); }
        }

        public float verticalNormalizedPosition
        {
            get => m_NormalizedPosition.y;
            set => normalizedPosition = new Vector2(m_NormalizedPosition.x, value);
        }
    }

    public class InputField : Selectable
    {
        string m_Text = "";
        public string text { get => m_Text; set => m_Text = value ?? ""; }
    }

    public class VerticalLayoutGroup : UIBehaviour { }

    public class GraphicRaycaster : UIBehaviour { }

    // Mesh effects (the game's Gradient) get their ModifyMesh called by nobody here: nothing is drawn.
    public class BaseMeshEffect : UIBehaviour
    {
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
