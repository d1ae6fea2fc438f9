/*
 * Holds swipe input state as plain properties that other scripts read and write: positions,
 * timing, velocity and a tweak offset. It also holds the swipe direction and a maximum spin that
 * the inspector limits to 800 to 3000.
 */
using UnityEngine;

public class BowlingInputModel : MonoBehaviour
{
	#region
	public Vector2 startPosition { get; set; }
	public Vector2 endPosition { get; set; }
	public Vector2 currentPosition { get; set; }
	public Vector2 previousPosition { get; set; }
	public Vector2 tweakPoisition { get; set; }
	public Vector2 lastPositionInUpSide { get; set; }
	public float swipeStartTime { get; set; }
	public float swipeVelocity { get; set; }
	public float tweakDistance { get; set; }
	public SwipeDirection swipeDirection;

	[Range(800,3000)]
	public float maxSpinValue;

	#endregion

	public enum SwipeDirection{
		NoDirection = 0,
		Up = 1,
		Down = 2,
		Left = 3,
		Right = 4,
		LeftToRight = 5,
		RightToLeft = 6
	}
}
