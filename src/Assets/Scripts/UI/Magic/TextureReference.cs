/*
 * Declares an empty MonoBehaviour component with no fields or methods.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.GameUI {
	public class TextureReference : MonoBehaviour {

	}
}
