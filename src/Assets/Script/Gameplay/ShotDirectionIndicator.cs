/*
 * Places and shows the aiming guide line and the curved row of spin markers for a throw.
 * Initialize registers the component and resets the line. ResetGuideLine shows the line only for
 * the first user and shows the practice line only in single-player games. ShowSpinGuideLine moves
 * the markers to the end of the lane's oil part, turns on as many as the stored spin length
 * allows, and lays them out along a curve. Curve factors are looked up in ballStateZoneData by
 * bucketing the player's force and spin percentages into table rows.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;

namespace Com.Quavovel.Bowling.Gameplay
{
	public class ShotDirectionIndicator : MonoBehaviour 
	{
		public GameObject finalSpinIndicator;
		public GameObject shotDirectionObject;

		public Color green;
		public Color yellow;
		public Color red;
		public Color white;
		public GameObject[] finalSpinIndicatorArray;

		public GameObject guideLine;
		public GameObject guideLineBeforeOilPart;
		float defaultX;

		public GameObject[] finalSpinIndicatorAllPoint;

		public float  offsetForGutterBallArea;

		public Color spinGuidelineColor;

		public Color sourceColor;
		public Color destinationColor;
		public float colorPingPongTime;
		public float colorPingPongLength;

		public GameObject guideLineForPractice;
		public Quaternion startingRotation;

		public float rotateSpeed;
		public float rotatonAngle;

		public bool canMove;

		public float startAngle;
		public float newAngle;
		public float finalAngle;
		float offsetInX = 0.03f;

		float defaultCurveOffsetInX;
		float defaultCurveOffsetInZ;

		#region User's Stats For Calculating Curve Values
		/// <summary>
		/// Row and column set by GetForceAndSpinFromDatabase and read right after it by the curve
		/// offset getters.
		/// </summary>
		int thisUserForce;
		int thisUserSpin;
		#endregion

		public void Initialize ()
		{
			ClassReferencesGamePlayModel.instance.shotDirectionIndicatorScript = this;
			ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.shotDirectionObject = shotDirectionObject;

			// Resetting the line before hiding the spin marker puts the rotation and line scale
			// back to the stored size.
			ResetGuideLine();
			finalSpinIndicator.SetActive(false);
		}

		public void SetGuideLineLength (float lineSize)
		{
			guideLine.transform.localScale = new Vector3(1, 1, lineSize);
			ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.guideLineSize	=	guideLine.transform.localScale;
		}

		public int GetSpinGuideLineLength ()
		{
			return ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.SpinGuideLineSize;
		}
		
		public float GetGuideLineLength ()
		{
			return ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.guideLineSize.z;
		}

		public void SetFinalSpin (float curveOffsetInX, float curveOffsetInZ)
		{
			// Both factors come from one table cell picked by the game controller's final force
			// and spin, and they are reused for every marker.
			defaultCurveOffsetInX = GetCurveOffsetInX( ClassReferencesGamePlayModel.instance.gameControllerScript.finalUserForce, ClassReferencesGamePlayModel.instance.gameControllerScript.finalUserSpin );
			defaultCurveOffsetInZ = GetCurveOffsetInZ( ClassReferencesGamePlayModel.instance.gameControllerScript.finalUserForce, ClassReferencesGamePlayModel.instance.gameControllerScript.finalUserSpin );


			// Every marker that is not a dummy gets the current offsets, then each offset is
			// multiplied by its factor. With a start of (0, 1) and an X factor of 2, X stays 0 on
			// every marker, so the caller must start with a nonzero X for any sideways curve.
			for (int i = 0; i < finalSpinIndicatorArray.Length; i++) 
			{
				if( i >= GetSpinGuideLineLength() )
				{
					if( !finalSpinIndicatorArray[i].GetComponent<FinalSpinIndicator>().isDummy )
					{
						finalSpinIndicatorArray[i].transform.localPosition = new Vector3(curveOffsetInX, finalSpinIndicatorArray[i].transform.localPosition.y, curveOffsetInZ );
						curveOffsetInX *= defaultCurveOffsetInX;
						curveOffsetInZ *= defaultCurveOffsetInZ;
					}
				}
				else
				{
					if( !finalSpinIndicatorArray[i].GetComponent<FinalSpinIndicator>().isDummy )
					{
						finalSpinIndicatorArray[i].transform.localPosition = new Vector3(curveOffsetInX, finalSpinIndicatorArray[i].transform.localPosition.y, curveOffsetInZ );
						curveOffsetInX *= defaultCurveOffsetInX;
						curveOffsetInZ *= defaultCurveOffsetInZ;
					}
				}
			}
		}

		public float GetCurveOffsetInX (float userForce, float userSpin)
		{
			GetForceAndSpinFromDatabase (userForce, userSpin);

			return ClassReferencesData.instance.ballStateZoneData.forcePercentage[ thisUserForce ].spinZone[ thisUserSpin ].curveOffsetInX;
		}

		public float GetCurveOffsetInZ (float userForce, float userSpin)
		{
			GetForceAndSpinFromDatabase (userForce, userSpin);

			return ClassReferencesData.instance.ballStateZoneData.forcePercentage[ thisUserForce ].spinZone[ thisUserSpin ].curveOffsetInZ;
		}

		void GetForceAndSpinFromDatabase (float userForce, float userSpin)
		{
			// Divides the percentage by the row count, subtracts one, then clamps to 0..9. For 55%
			// and 10 rows, floor(5.5) = 5 gives row 4, and anything below 20% gives row 0.
			thisUserForce = Mathf.FloorToInt( ClassReferencesUIModel.instance.inputManagerScript.GetUserForceRatioInPercentage(userForce)	/	ClassReferencesData.instance.ballStateZoneData.forcePercentage.Length );
			thisUserForce--;
			thisUserForce = thisUserForce >= 0			?			thisUserForce			:			0;
			thisUserForce = thisUserForce <= 9			?			thisUserForce			:			9;

			// Spin uses the absolute percentage, so left and right spin read the same column,
			// bucketed by that row's spinZone length in the same way as force.
			thisUserSpin = Mathf.FloorToInt( Mathf.Abs( ClassReferencesUIModel.instance.inputManagerScript.GetUserSpinRatioInPercentage( userSpin ) )	/	ClassReferencesData.instance.ballStateZoneData.forcePercentage[ thisUserForce ].spinZone.Length );
			thisUserSpin--;
			thisUserSpin = thisUserSpin >= 0 ? thisUserSpin	:	0;
			thisUserSpin = thisUserSpin <= 9 ? thisUserSpin	: 9;
		}

		public void ResetGuideLine () 
		{
			base.transform.localRotation = startingRotation;
			guideLine.transform.localScale = ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.guideLineSize;
			
			// The second user never sees the guide line; the practice line is shown for the first
			// user only in single-player games.
			if( ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1 )
			{
				if( ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.SinglePlayer )
				{
					guideLineForPractice.SetActive(true);
				}
				else
				{
					guideLineForPractice.SetActive(false);
				}

				ShowGuideLine();
			}
			else if( ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2 )
			{
				HideGuideLine();
			}
		}

		public void ShowGuideLine ()
		{
			guideLine.SetActive(true);
		}

		public void HideGuideLine ()
		{
			guideLine.SetActive(false);
		}

		public void ShowSpinGuideLine () 
		{
			// The marker is moved in world space to the Z where the oil part ends, then its local
			// X is set to 0 so it lines up with this indicator.
			finalSpinIndicator.transform.position = new Vector3(0, finalSpinIndicator.transform.position.y, Platform.instance.GetOilPartLastPosition());
			finalSpinIndicator.transform.localPosition = new Vector3(0, finalSpinIndicator.transform.localPosition.y, finalSpinIndicator.transform.localPosition.z);

			SetLengthOfSpinGuideLine();
			finalSpinIndicator.SetActive(true);
			// Starts the curve at X 0 and Z 1 before the table factors are applied.
			SetFinalSpin(0	,1);
		}

		void SetLengthOfSpinGuideLine ()
		{
			Debug.Log("GetSpinGuideLineLength () " + GetSpinGuideLineLength());
			
			for (int i = 0; i < finalSpinIndicatorArray.Length; i++)
			{
				finalSpinIndicatorArray[i].SetActive(true);
				
				FinalSpinIndicator finalSpinIndicator = finalSpinIndicatorArray[i].GetComponent<FinalSpinIndicator>();
				finalSpinIndicator.Initialize();
				
				// The first GetSpinGuideLineLength markers are activated and the rest deactivated;
				// each is set active and initialized first either way.
				if( i < GetSpinGuideLineLength() )
				{
					finalSpinIndicator.Activate();
				}
				else
				{
					finalSpinIndicator.Deactivate();
				}
			}
		}
	}
}
