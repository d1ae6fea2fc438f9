/*
 * Adds two effects to the transform it sits on: a decaying random shake and a timed roll. Both run
 * as coroutines started by name, so the stop methods can end them by calling StopCoroutine with
 * the same string. DoShake records the pose that the shake jitters around and that StopShake
 * restores. The tilt methods set a per-step angle, WaitAndTilt applies it after a delay, and
 * StopTilt zeroes it.
 */
using System.Collections;
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class CameraShake : MonoBehaviour
    {
        public bool shakePosition;
        public bool shakeRotation;

        // A measure of magnitude for the shake. Tweak based on your preference
        public float shakeIntensity = .5f;

        /// <summary>
        /// Amount the intensity loses per frame; with the defaults of 0.5 and 0.02, a shake lasts
        /// 25 frames.
        /// </summary>
        public float shakeDecay = 0.02f;

        public static CameraShake instance;

        private bool tiltCamera;

        // Store our original position
        private Vector3 OriginalPos;
        private Quaternion OriginalRot;
        /// <summary>
        /// Blocks overlapping shakes and tells StopShake whether there is a pose to restore.
        /// </summary>
        private bool isShakeRunning;

        public float waitTimeToStartShake;
        public float waitTimeToStartTilt;

        [Range(0, 5)]
        public float tiltSpeed;

        [Range(1, 300)]
        public int tiltDuration;

        [Range(1, 100)]
        public int tiltSpeedDivider;

        private float finalTiltSpeed;

        // Use this for initialization
        private void Awake()
        {
            instance = this;
        }

        public void DoShake()
        {
            OriginalPos = transform.position;
            OriginalRot = transform.rotation;

            StartCoroutine("WaitAndShake");
        }

        /// <summary>
        /// Restores only the channels that were being shaken, and only while a shake is marked
        /// running.
        /// </summary>
        public void StopShake()
        {
            StopCoroutine("WaitAndShake");

            if (isShakeRunning)
            {
                if (shakePosition)
                {
                    transform.position = OriginalPos;
                }

                if (shakeRotation)
                {
                    transform.rotation = OriginalRot;
                }

                isShakeRunning = false;
            }
        }

        /// <summary>
        /// A second call while a shake is running returns at once without shaking. Rotation noise
        /// is added to the raw quaternion components at a fifth of the current intensity.
        /// </summary>
        IEnumerator WaitAndShake()
        {
            if (!isShakeRunning)
            {
                isShakeRunning = true;

                float currentShakeIntensity = shakeIntensity;

                while (currentShakeIntensity > 0)
                {
                    if (shakePosition)
                    {
                        transform.position = OriginalPos + Random.insideUnitSphere * currentShakeIntensity;
                    }

                    if (shakeRotation)
                    {
                        transform.rotation = new Quaternion(OriginalRot.x + Random.Range(-currentShakeIntensity, currentShakeIntensity) * .2f,
                                                            OriginalRot.y + Random.Range(-currentShakeIntensity, currentShakeIntensity) * .2f,
                                                            OriginalRot.z + Random.Range(-currentShakeIntensity, currentShakeIntensity) * .2f,
                                                            OriginalRot.w + Random.Range(-currentShakeIntensity, currentShakeIntensity) * .2f);
                    }

                    currentShakeIntensity -= shakeDecay;

                    yield return null;
                }

                isShakeRunning = false;
            }
        }


        /// <summary>
        /// Both tilt methods divide the speed by tiltSpeedDivider and start the same coroutine, so
        /// the roll direction follows the sign of the speed passed in. A speed of 30 with a divider
        /// of 10 gives 3 degrees per step.
        /// </summary>
        public void TiltCameraToLeft(float thisTiltSpeed)
        {
            tiltCamera = true;

            finalTiltSpeed = thisTiltSpeed / tiltSpeedDivider;

            StartCoroutine("WaitAndTilt");
        }

        public void TiltCameraToRight(float thisTiltSpeed)
        {
            tiltCamera = true;

            finalTiltSpeed = thisTiltSpeed / tiltSpeedDivider;

            StartCoroutine("WaitAndTilt");
        }

        public void StopTilt()
        {
            // Zeroing the step and then stopping every coroutine named WaitAndTilt ends all tilts
            // started on this component.
            finalTiltSpeed = 0;

            tiltCamera = false;

            try
            {
                StopCoroutine("WaitAndTilt");
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Rolls about the local forward axis once per step, for tiltDuration steps. A coroutine
        /// cannot resume sooner than the next frame, so each step lasts at least a frame despite
        /// the 0.01 second wait. With 30 steps of 0.5 degrees, the camera rolls 15 degrees.
        /// </summary>
        IEnumerator WaitAndTilt()
        {
            yield return new WaitForSeconds(waitTimeToStartTilt);

            int totalFrames = tiltDuration;

            while (totalFrames > 0)
            {
                transform.Rotate(Vector3.forward * finalTiltSpeed);

                totalFrames--;

                yield return new WaitForSeconds(0.01f);
            }

            yield return new WaitForSeconds(0);
        }
    }
}
