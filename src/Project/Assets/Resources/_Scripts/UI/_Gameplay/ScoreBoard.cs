/*
 * Switches the score board between its first-half, tutorial first-half, second-half and super-shot
 * views, and numbers the first three frames of both rows. It registers itself with
 * ClassReferencesUIModel on Awake and on each enable. In Start it picks the opening view: the
 * tutorial view, the second half for three-frame games, or otherwise the first half. The three
 * half-switching methods do nothing in super-frame mode, but the super-shot switches always apply.
 * isActiveSecondHalf records which half is shown, for IsSecondHalf.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Gameplay;

namespace Com.Quavovel.Bowling.GameUI
{
	public class ScoreBoard : MonoBehaviour
	{
		#region Variables

		public List<RuleBoardUI> ruleBoardUI;
		public List<RuleBoardUI> superFrameBoardUI;

		public GameObject scoreBoardFirstHalf;
		public GameObject scoreBoardSecondHalf;
		public GameObject scoreBoardFirstHalf_FTUE;

		public GameObject superShot_1;
		public GameObject superShot_2;

		/// <summary>
		/// True only after ActiveSecondtHalf has taken effect; every other view switch resets it to
		/// false.
		/// </summary>
		bool isActiveSecondHalf = false;

		public Color wonColor;
		public Color lostColor;
		public Color TieColor;
        public Color NoResultColor;

        public GameObject matchType;

        public int animationTime;

        #endregion

		#region UnityMethods

		void Awake()
		{
			ClassReferencesUIModel.instance.scoreBoardScript = this;
		}

		/// <summary>
		/// Registering again on each enable keeps the shared reference pointing at this board
		/// whenever it is reactivated.
		/// </summary>
		void OnEnable()
		{
			ClassReferencesUIModel.instance.scoreBoardScript = this;
		}

		// Use this for initialization
		void Start () 
		{
			if(GameManager.CreateFactory().isFTUE)
			{
				ActiveFirstHalf_FTUE();
			}
			else if(ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_3)
			{
				ActiveSecondtHalf();
			}
			else
			{
				ActiveFirstHalf();
			}
			
			SetFrameNumbers();
		}
		#endregion

		/// <summary>
		/// Writes 1, 2 and 3 into frame slots 0 to 2 of rows 0 and 1, and skips frames that have no
		/// number label. ruleBoardUI must hold at least two rows of three frames, or the indexing
		/// throws.
		/// </summary>
		public void SetFrameNumbers()
		{
			for(int j = 0; j < 2; j++)
			{
				for(int i = 1; i < 4; i++)
				{
					if(ruleBoardUI[j].frameList[i-1].frameNumber != null)
					{
						ruleBoardUI[j].frameList[i-1].frameNumber.text = (i).ToString();
					}
				}
			}
		}

		/// <summary>
		/// An early return in super-frame mode leaves the current view and the isActiveSecondHalf
		/// flag unchanged.
		/// </summary>
		public void ActiveFirstHalf()
		{
			if(GameManager.CreateFactory().frameType == GameModel.FrameType.SuperFrame)
			{
				return;
			}

			scoreBoardFirstHalf_FTUE.SetActive(false);
			scoreBoardFirstHalf.SetActive(true);
			scoreBoardSecondHalf.SetActive(false);
			superShot_1.SetActive(false);
			superShot_2.SetActive(false);
			isActiveSecondHalf = false;
		}

		public void ActiveFirstHalf_FTUE()
		{
			if(GameManager.CreateFactory().frameType == GameModel.FrameType.SuperFrame)
			{
				return;
			}

			scoreBoardFirstHalf_FTUE.SetActive(true);
			scoreBoardFirstHalf.SetActive(false);
			scoreBoardSecondHalf.SetActive(false);
			superShot_1.SetActive(false);
			superShot_2.SetActive(false);
			isActiveSecondHalf = false;
		}

		public void ActiveSuperShot_1()
		{
			scoreBoardFirstHalf_FTUE.SetActive(false);
			scoreBoardFirstHalf.SetActive(false);
			scoreBoardSecondHalf.SetActive(false);
			superShot_1.SetActive(true);
			superShot_2.SetActive(false);
            matchType.SetActive(false);
            isActiveSecondHalf = false;
		}

		/// <summary>
		/// Shows both super-shot objects together rather than the second one alone. The match-type
		/// object is hidden in either super-shot view and is never shown again by this class.
		/// </summary>
		public void ActiveSuperShot_2()
		{
			scoreBoardFirstHalf_FTUE.SetActive(false);
			scoreBoardFirstHalf.SetActive(false);
			scoreBoardSecondHalf.SetActive(false);
			superShot_1.SetActive(true);
			superShot_2.SetActive(true);
            matchType.SetActive(false);
            isActiveSecondHalf = false;
		}

		public void ActiveSecondtHalf()
		{
			if(GameManager.CreateFactory().frameType == GameModel.FrameType.SuperFrame)
			{
				return;
			}

			scoreBoardFirstHalf_FTUE.SetActive(false);
			scoreBoardFirstHalf.SetActive(false);
			scoreBoardSecondHalf.SetActive(true);
			superShot_1.SetActive(false);
			superShot_2.SetActive(false);
			isActiveSecondHalf = true;
		}

		public bool IsSecondHalf()
		{
			return isActiveSecondHalf;
		}
	}
}
