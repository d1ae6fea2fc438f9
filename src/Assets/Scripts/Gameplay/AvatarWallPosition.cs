/*
 * Registers this object at Start as the avatar wall position in the shared controller, then hides
 * it, so the reference is held while the object stays inactive.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class AvatarWallPosition : MonoBehaviour
    {
        void Start()
        {
            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.avatarPositionWall = this.gameObject;
            this.gameObject.SetActive(false);
        }
    }
}
