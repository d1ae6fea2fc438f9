/*
 * Marker component with no members, possibly only attached to mark a game object.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
	public class ThrowMesh : MonoBehaviour 
	{

	}
}
