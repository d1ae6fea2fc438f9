/*
 * A MonoBehaviour with three public handlers, for angle, position and mouse loss, each with an
 * empty body.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.GameUI
{
	public class GamePlayInputs: MonoBehaviour
    {
        public void SetAngle()
        {
        }

        public void OnMouseLost()
        {
        }

        public void SetPosition()
        {
        }
	}
}
