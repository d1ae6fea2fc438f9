/*
 * Keeps the avatar model pinned at its parent's origin with identity rotation, reapplying this
 * every 0.05 seconds while setOnCenter is true. When enabled, it sets up the user-1 or user-2
 * animation according to the bowling avatar's user type. ThrowBall_1 forwards to the player
 * controller's ThrowBall.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class Avatar : MonoBehaviour
    {
        public bool setOnCenter;
        public BowlingAvatar bowlingAvatarScript;

        public void ThrowBall_1()
        {
            ClassReferencesGamePlayModel.instance.playerControllerScript.ThrowBall();
        }

        public void Initialize()
        {
            // Sets the flag and restarts the loop; nothing here clears the flag, so the loop keeps
            // pinning until the object is disabled or setOnCenter is set to false from outside.
            setOnCenter = true;
            StopCoroutine("SetPositionAfterInterval");
            StartCoroutine("SetPositionAfterInterval");
        }

        void OnEnable()
        {
            // The loop is restarted by name so that enabling the object never leaves two copies
            // running.
            StopCoroutine("SetPositionAfterInterval");
            StartCoroutine("SetPositionAfterInterval");
            // Neither animation is set for any other user type.
            if (bowlingAvatarScript.userType == ThrowPosition.UserType.User_1)
            {
                bowlingAvatarScript.SetAvatarAnimationForUser_1();
            }
            else if (bowlingAvatarScript.userType == ThrowPosition.UserType.User_2)
            {
                bowlingAvatarScript.SetAvatarAnimationForUser_2();
            }
        }

        IEnumerator SetPositionAfterInterval()
        {
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;

            while (setOnCenter)
            {
                transform.localPosition = Vector3.zero;
                transform.localRotation = Quaternion.identity;

                yield return new WaitForSeconds(0.05f);
            }
            // After the flag is cleared, the coroutine waits for the end of the frame and then
            // finishes.
            yield return new WaitForEndOfFrame();
        }
    }
}
