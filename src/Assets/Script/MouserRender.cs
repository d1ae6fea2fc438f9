/*
 * Moves this object to the point distance units along the camera ray through the mouse. It does so
 * only while the left button is held, the ball can be thrown, control type 1 with swipe controls
 * is active, and the pointer is inside the swipe area.
 */
using UnityEngine;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;

public class MouserRender : MonoBehaviour {

    public float distance;

    Vector3 mousePos
    {
        get;
        set;
    }

    Ray r
    {
        get;
        set;
    }

    void Update() 
    {
        if (Input.GetMouseButton(0) && ClassReferencesUIModel.instance.inputManagerScript.userCanThrowBall && GameController.controlType == GameController.ControlType.ControlType_1 && InputManager.swipeControls) 
        {
            if (!ClassReferencesUIModel.instance.swipeScript.isUnderSwipeArea)
            {
                return;
            }
            r = Camera.main.ScreenPointToRay(Input.mousePosition);
            mousePos = r.GetPoint(distance);
            transform.position = mousePos;
        }
	}
}
