/*
 * Declares no members; all of its behaviour comes from its base class SingletonFB, typed on
 * itself.
 */
using UnityEngine;

public class PlayerShotDataPacketParent : SingletonFB<PlayerShotDataPacketParent>
{
}
