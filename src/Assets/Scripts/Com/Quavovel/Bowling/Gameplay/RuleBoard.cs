/*
 * Drives the two score boards. On Awake it registers itself in the shared
 * ClassReferencesGamePlayModel. On Start it zeroes both totals, hides the second board in
 * single-player games, copies the first rule board's frame count into the controller's game
 * length, and highlights the current user's board. The last-frame checks compare each user's
 * zero-based frame index against the first board's frame list.
 */
using UnityEngine;
using System.Collections.Generic;
using Com.Quavovel.Bowling.GameUI;

namespace Com.Quavovel.Bowling.Gameplay{
	public class RuleBoard : RuleEngineModel {

		public List<RuleBoardUI> ruleBoardUI;
		public List<RuleEngineModel.RuleBoard> ruleBoard;
		public List<RuleEngineModel.RuleBoard> superFrameBoard;
		public int tieFrames;
		public int tieSuperFrames;
		
		void Awake()
		{
			// Registering in Awake means scripts that read ruleBoardScript in their own Start find
			// it already set.
			ClassReferencesGamePlayModel.instance.ruleBoardScript = this;
		}
		
		void Start()
		{
			ruleBoardUI[0].totalScore.text = "0";
			ruleBoardUI[1].totalScore.text = "0";
			
			if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.SinglePlayer)
			{
				ruleBoardUI[1].gameObject.SetActive(false);
			}
			ClassReferencesGamePlayModel.instance.gameControllerScript.gameLength = ruleBoard[0].frame.Count;

			if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1)
				ActiveRuleBoard(1);
			else
				ActiveRuleBoard(2);
		}
		
		public void ActiveRuleBoard(int ruleBoardNumber)
		{
			print("ActiveRuleBoard " + ruleBoardNumber);
			// Turns the one-based board number into a list index, so 2 shows ruleBoardUI[1]'s
			// background and hides every other background.
			ruleBoardNumber--;

			for(int i = 0; i < ruleBoardUI.Count; i++)
			{
				if(i == ruleBoardNumber)
				{
					ruleBoardUI[i].background.gameObject.SetActive(true);
				}
				else
				{
					ruleBoardUI[i].background.gameObject.SetActive(false);
				}
			}
		}
		
		public int GetGameLength()
		{
			return ruleBoardUI[0].frameList.Count;
		}
		
		public bool IsLastFrame()
		{
			// With 10 frames, index 9 gives 10 >= 10 and returns true; any index past the end also
			// counts as last.
			if(ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1 + 1 >= ruleBoardUI[0].frameList.Count)
			{
				return true;
			}
			return false;
		}

		public bool IsLastFrameForOpponent()
		{
			if(ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2 + 1 >= ruleBoardUI[0].frameList.Count)
			{
				return true;
			}
			return false;
		}
	} 
}
