/*
 * Unity component exposing two GameObject references, right and left, assignable in the Inspector.
 */
using UnityEngine;

public class AvatarHand : MonoBehaviour
{
    public GameObject avtarRightBall;
    public GameObject avatarLeftBall;
}
