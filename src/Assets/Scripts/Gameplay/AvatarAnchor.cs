/*
 * Registers this object at Start as the avatar anchor point in the shared object-references
 * controller.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class AvatarAnchor : MonoBehaviour
    {
        void Start()
        {
            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.avatarAnchorPoint = this.gameObject;
        }
    }
}
