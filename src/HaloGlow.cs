/*
 * Holds a private SpriteRenderer field, and its Start callback is empty.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
public class HaloGlow : MonoBehaviour {

	SpriteRenderer lineDot;

	void Start () {
		
	}
}
}
