/*
 * Spawns a ball-disappear particle effect at the ball and plays the curtain sound when an object
 * tagged Player enters this trigger. This happens at most once until ResetWall clears the flag
 * through the static instance.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class BackWall : MonoBehaviour
    {
        bool collisionWithPin;
        GameObject ballDisappear;

        public static BackWall instance;

        void Awake()
        {
            instance = this;
        }

        void OnTriggerEnter(Collider col)
        {
            if (col.gameObject.tag == "Player")
            {
                // Later entries by a Player object make no further effects until ResetWall runs.
                if (!collisionWithPin)
                {
                    collisionWithPin = true;

                    ballDisappear = ObjectGenerator.GenerateObject("Particles/Ball Disappear");
                    ballDisappear.transform.position = col.transform.position;

                    AudioManager.instance.PlayOneShotSound("Curtain");
                    ballDisappear.SetActive(true);
                }
            }
        }

        public void ResetWall()
        {
            collisionWithPin = false;
        }
    }
}
