/*
 * Turns the avatar about its vertical axis. Normally it eases toward facing a target, by default
 * the GUI camera. While the mouse button is held and dragged horizontally, it spins the avatar
 * instead. The setInstant methods snap the rotation directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class AvatarRotation : MonoBehaviour
{
	bool playerShouldFaceTarget, userIsTouchingToRotate;
	Transform targetTransform;
	public Camera avatarCamera;
	public static AvatarRotation instance;
    Vector2 touchStartPosition;
    bool allowTouchRotation;
    private bool allowPlayerRotation;
    Vector3 touchRotationVector3 = Vector3.zero;
    Vector3 offset = new Vector3(0, 4, 0);
    /// <summary>
    /// Awake and OnEnable both read AvatarUIController.instance, so it must exist before this
    /// component wakes.
    /// </summary>
    void Awake() {
        Debug.Log("//////// Awake AvatarRotation");
		instance = this;
        playerShouldFaceTarget = true;
        avatarCamera = AvatarUIController.instance.guiCamera;
    }
    void Start() {
    }
    void OnEnable()
    {
        avatarCamera = AvatarUIController.instance.guiCamera;
        AllowPlayerRotion();
        setRotationTarget(avatarCamera.transform);
        setPlayerShouldFaceTargetBool(true);
    }
    public void AllowPlayerRotion()
    {
        allowPlayerRotation = true;
    }
    public void DontAllowPlayerRotion()
    {
        allowPlayerRotation = false;
    }

    void Update () {
        if (allowPlayerRotation)
        {
            readJoystickTouch();
        }
		// Rotation happens only while playerShouldFaceTarget is true and a target is set, and drag
		// spinning is inside that condition too.
		if (playerShouldFaceTarget && targetTransform != null && !allowTouchRotation) {
			rotateToFaceTarget();
		}
		else if (playerShouldFaceTarget && targetTransform != null && allowTouchRotation) {
            if (userIsTouchingToRotate) {
                transform.Rotate(touchRotationVector3);
            }
            else {
                rotateToFaceTarget();
            }
        }
	}

	void rotateToFaceTarget() {
		// Flattens the look direction to yaw with a 15 degree offset. Lerp by 15 * deltaTime moves
		// a quarter of the way at 60 fps, and frames longer than 1/15 s snap fully because t is
		// clamped.
		Quaternion rotation = Quaternion.LookRotation (targetTransform.position - transform.position);
		rotation = Quaternion.Euler (new Vector3 (0, rotation.eulerAngles.y-15, 0));
		transform.rotation = Quaternion.Lerp (transform.rotation, rotation, 15 * Time.deltaTime);
		
	}

	public void setPlayerShouldFaceTargetBool (bool value ) {

		playerShouldFaceTarget = value;
	}

	public void setRotationTarget( Transform target) {

		targetTransform = target;


	}

	public void setInstantPlayerRotation( Transform target) {
		setRotationTarget (target);
		Quaternion rotation = Quaternion.LookRotation (targetTransform.position - transform.position);
		rotation = Quaternion.Euler (new Vector3 (0, rotation.eulerAngles.y, 0));
		transform.rotation = rotation;
	
	}

	/// <summary>
	/// Disables facing first, so Update does not pull the avatar back toward the target.
	/// </summary>
	public void setInstantPlayerRotation (Vector3 rotationAsVector3) {
		setPlayerShouldFaceTargetBool (false);

		transform.rotation = Quaternion.Euler (rotationAsVector3);
	}

	public void setPlayerPosition (Vector3 position) {
		transform.position = position;
	}

    public void setPositionAndRotation(Transform targetTransform) {
        transform.position = targetTransform.position;
        transform.rotation = targetTransform.rotation;
    }

    public void joystickPosition(float x, float y) {
        if (allowTouchRotation && (Mathf.Abs(x) > 1)) {
            userIsTouchingToRotate = true;
            // Speed comes from the total drag distance from the press point, applied each frame
            // without deltaTime. A 200 pixel drag right gives -2 degrees per frame. Vertical
            // movement is ignored.
            touchRotationVector3 = new Vector3(0, x * -0.01f, 0);
        }
        else {
            userIsTouchingToRotate = false;
            touchRotationVector3 = Vector3.zero;
        }
    }

    private void readJoystickTouch()
    {
        // On the press frame the start point is recorded first, so the offset is 0 and no spin
        // starts that frame.
        if (Input.GetMouseButtonDown(0))
        {
            touchStartPosition = Input.mousePosition;
        }
        if (Input.GetMouseButton(0))
        {
            allowTouchRotation = true;
            joystickPosition(Input.mousePosition.x - touchStartPosition.x, Input.mousePosition.y - touchStartPosition.y);
            
        }
        else
        {
            joystickPosition(0,0);
            allowTouchRotation = false;
            
        }
    }
}
