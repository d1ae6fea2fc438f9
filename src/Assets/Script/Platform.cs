/*
 * Holds the lane's scene parts and exposes one static instance through which other code adjusts
 * them. It places the oil-pattern marker from a saved PlayerPrefs z position and reads or sets
 * that z and the spin area's z scale. It also lights one of the numbered indicators, measures the
 * lane's length along z, and switches the main collider and gutter filler between gutter-ball and
 * other shots.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.GameUI;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class Platform : MonoBehaviour
    {
        public GameObject gutterFiller;
        public BoxCollider mianPlatformBoxCollider;
        public GameObject[] indicatorOn;
        public GameObject[] indicatorOff;
        public GameObject spinArea;
        public GameObject spinAreaStartingPoint;
        public GameObject platformStartPoint;
        public GameObject platformLastPoint;
        public GameObject oilPartIndicator;
        public GameObject backgroundParticles;
        [Range(0, 2.2f)] public float firstIndicatiorValue;
        [Range(0, 2.2f)] public float secondIndicatiorValue;
        [Range(0, 2.2f)] public float thirdIndicatorValue;
        [Range(0, 2.2f)] public float forthIndicatorValue;
        [Range(0, 2.2f)] public float fifthIndicatorValue;
        [Range(0, 2.2f)] public float sixthIndicatorValue;
        [Range(0, 2.2f)] public float seventhIndicatoreValue;

        #region Properties

        /// <summary>
        /// Collider size for gutter balls: x shrinks to 0.925 of the unit size while y and z stay
        /// 1.
        /// </summary>
        public Vector3 mainPlatformColliderSizeForGutterBall
        {
            get
            {
                return new Vector3(0.925f, 1, 1);
            }
        }

        #endregion

        public static Platform instance;

        void Awake()
        {
            instance = this;
            backgroundParticles.SetActive(false);
        }

        /// <summary>
        /// Start restores the saved marker position, hides the gutter filler and hides the spin
        /// area.
        /// </summary>
        void Start()
        {
            ResetOilPart();
            gutterFiller.SetActive(false);
            ActivateSpinArea();
        }

        public void ResetOilPart()
        {
            // PlayerPrefs.GetFloat returns 0 for a key that was never saved, so the marker then
            // sits at z 0.
            float oilPlace = PlayerPrefs.GetFloat(LocalDatabase.instance.oilPart);
            oilPartIndicator.transform.position = new Vector3(oilPartIndicator.transform.position.x, oilPartIndicator.transform.position.y, oilPlace);
        }

        public float GetOilPartLastPosition()
        {
            return oilPartIndicator.transform.position.z;
        }

        public void SetOilPartLastPosition(float thisPosition)
        {
            oilPartIndicator.transform.position = new Vector3(oilPartIndicator.transform.position.x, oilPartIndicator.transform.position.y, thisPosition);
        }

        /// <summary>
        /// Sets the spin area inactive; Start calls it so the area begins hidden.
        /// </summary>
        public void ActivateSpinArea()
        {
            spinArea.SetActive(false);
        }

        /// <summary>
        /// Only the z scale changes, so size stretches the area along the lane while the x and y
        /// scales are kept.
        /// </summary>
        public void SetSpinArea(float size)
        {
            spinArea.transform.localScale = new Vector3(spinArea.transform.localScale.x, spinArea.transform.localScale.y, size);
        }

        public float GetSpinArea()
        {
            return spinArea.transform.localScale.z;
        }

        /// <summary>
        /// indicatoreValue is 1-based: it is decremented to an array index, that indicator is
        /// switched on and every other one off. For example, 3 lights indicatorOn[2], while 0 or a
        /// value above the array length turns all of them off. indicatorOff must be at least as
        /// long as indicatorOn.
        /// </summary>
        public void ShowIndicator(int indicatoreValue)
        {
            indicatoreValue--;
            for (int a = 0; a < indicatorOn.Length; a++)
            {
                if (indicatoreValue == a)
                {
                    indicatorOn[a].SetActive(true);
                    indicatorOff[a].SetActive(false);
                }
                else
                {
                    indicatorOn[a].SetActive(false);
                    indicatorOff[a].SetActive(true);
                }
            }
        }

        /// <summary>
        /// Distance along z from the start point to the last point, read through the static
        /// instance; it is negative if the last point lies behind the start.
        /// </summary>
        public float LengthOfPlatform()
        {
            Vector3 end = instance.platformLastPoint.transform.position;
            return end.z - instance.platformStartPoint.transform.position.z;
        }

        #region Platform Colider
        /// <summary>
        /// Gutter balls get the narrower collider with the filler hidden; every other shot type
        /// gets a unit-size collider with the filler shown.
        /// </summary>
        public void SetPlatformCollider(GameModel.ShotType thisShotType)
        {
            if (thisShotType == GameModel.ShotType.GutterBall)
            {
                gutterFiller.SetActive(false);
                mianPlatformBoxCollider.size = mainPlatformColliderSizeForGutterBall;
            }
            else
            {
                gutterFiller.SetActive(true);
                mianPlatformBoxCollider.size = Vector3.one;
            }
        }

        /// <summary>
        /// Restores the unit collider size but hides the filler, unlike SetPlatformCollider for
        /// non-gutter shots.
        /// </summary>
        public void ResetPlatform()
        {
            gutterFiller.SetActive(false);
            mianPlatformBoxCollider.size = Vector3.one;
        }
        #endregion
    }
}
