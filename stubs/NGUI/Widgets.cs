// Stand-in for NGUI (widgets: UILabel, UISprite, UISlider): not the vendor's code. Property bags.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
}

public class UISlider : MonoBehaviour
{
    public float value;
}
