// Stand-in for NGUI (tweens: TweenPosition, TweenScale, TweenRotation): not the vendor's code.
// No animation: playing a tween puts its end value (forward: to, reverse: from) on its transform at once.
using UnityEngine;

public class UITweener : MonoBehaviour
{
    public float duration = 1f;
    bool forward = true;

    public void PlayForward() { forward = true; enabled = true; Apply(true); }

    public void PlayReverse() { forward = false; enabled = true; Apply(false); }

    // Back to where the current direction starts.
    public void ResetToBeginning() { Apply(!forward); }

    // atEnd: put the `to` value (true) or the `from` value (false) on the transform.
    protected virtual void Apply(bool atEnd) { }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Apply(bool atEnd) { transform.localPosition = atEnd ? to : from; }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void Apply(bool atEnd) { transform.localScale = atEnd ? to : from; }
}

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Apply(bool atEnd) { transform.localRotation = Quaternion.Euler(atEnd ? to : from); }
}
