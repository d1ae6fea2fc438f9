/*
 * While the input manager reports that the user can set the ball, keeps this object's x each frame
 * at the avatar's x plus an offset; y and z stay unchanged.
 */
using UnityEngine;
using Com.Quavovel.Bowling.GameUI;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class AvatarIndicator : MonoBehaviour
    {
        /// <summary>
        /// 0.2 for control types 1 and 4; for any other type it stays 0, so the indicator sits
        /// directly at the avatar's x.
        /// </summary>
        float offset;

        // Use this for initialization
        void Start()
        {
            if (GameController.controlType == GameController.ControlType.ControlType_1)
            {
                offset = 0.2f;
            }
            else if (GameController.controlType == GameController.ControlType.ControlType_4)
            {
                offset = 0.2f;
            }
        }

        // Update is called once per frame
        void Update()
        {
            if (ClassReferencesUIModel.instance.inputManagerScript.userCanSetBall)
            {
                SetPosition();
            }
        }

        void SetPosition()
        {
            transform.position = new Vector3(ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.avatar.transform.position.x + offset,
                                             transform.position.y,
                                             transform.position.z);
        }
    }
}
