/*
 * Scores bowling rolls for up to two player boards and mirrors the results onto the on-screen
 * scoreboard, choosing a Legacy or a Modern rule engine from shared game data. SubmitScore is the
 * entry point for each roll. It records the frame in currentFrame and lets the selected engine
 * store the pins, set the shot type, draw the mark and show a message. It then refreshes the
 * three-frame scoreboard window, the board total and, if present, the jackpot margin. Of the two
 * engines, only the Legacy path calls IncreaseTurn and IncreaseFrame and carries strike and spare
 * bonuses back into earlier frames. Under the Legacy path a frame's total becomes cumulative only
 * once CalculateFrame runs on it.
 */
using System;
using UnityEngine;

using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;


namespace Com.Quavovel.Bowling.Gameplay
{
    /// <summary>
    /// Holds no score data of its own beyond currentFrame; every read and write goes through
    /// ruleBoardScript, gameControllerScript and the UI scripts reached from the ClassReferences
    /// singletons.
    /// </summary>
    public sealed class RuleEngineController : MonoBehaviour
    {       
        /// <summary>
        /// Holds the rule board instance last spawned by GenerateRuleBoard; this is the object
        /// ResetBoard destroys.
        /// </summary>
        public GameObject ruleBoardObject;

        /// <summary>
        /// Frame number passed to the most recent SubmitScore call. CalculateTotalOfBoard uses it
        /// as the upper end when summing frame totals, which is why SubmitScore sets it before any
        /// scoring step runs.
        /// </summary>
        int currentFrame;

        void Awake()
        {
            // Registers this component in the gameplay reference singleton so other scripts can
            // reach it; ClassReferencesGamePlayModel.instance must already exist when this Awake
            // runs, or the assignment throws a NullReferenceException.
            ClassReferencesGamePlayModel.instance.ruleEngineControllerScript = this;
        }
        
        /// <summary>
        /// Spawns the rule board prefab whose path matches the chosen frame count and keeps the
        /// result in ruleBoardObject. An enum value outside the five listed leaves ruleBoardObject
        /// unchanged.
        /// </summary>
        public void GenerateRuleBoard (RuleEngineModel.RuleBoardType thisRuleBoardType)
        {
            if(thisRuleBoardType == RuleEngineModel.RuleBoardType.Frames_10){
                ruleBoardObject = ObjectGenerator.GenerateObject("RuleEngine/Rule Board 10 Frames");
            }
            else if(thisRuleBoardType == RuleEngineModel.RuleBoardType.Frames_7){
                ruleBoardObject = ObjectGenerator.GenerateObject("RuleEngine/Rule Board 7 Frames");
            }
            else if(thisRuleBoardType == RuleEngineModel.RuleBoardType.Frames_5){
                ruleBoardObject = ObjectGenerator.GenerateObject("RuleEngine/Rule Board 5 Frames");
            }
            else if(thisRuleBoardType == RuleEngineModel.RuleBoardType.Frames_3){
                ruleBoardObject = ObjectGenerator.GenerateObject("RuleEngine/Rule Board 3 Frames");
            }
            else if(thisRuleBoardType == RuleEngineModel.RuleBoardType.Frames_1){
                ruleBoardObject = ObjectGenerator.GenerateObject("RuleEngine/Rule Board 1 Frames");
            }

        }
        
        /// <summary>
        /// Entry point for every roll. boardNumber picks the player board, frameNumber and
        /// turnNumber are zero-based positions, and fallenPins is the count for this roll alone,
        /// not a running frame total. The spare tests add turn 0 and turn 1 counts, so a cumulative
        /// value would misclassify the frame.
        /// </summary>
        public void SubmitScore (int boardNumber, int frameNumber, int turnNumber, int fallenPins) 
        {
            // Stored before any scoring so CalculateTotalOfBoard can tell how many frames back a
            // bonus-updated frame lies.
            currentFrame = frameNumber;
            
            // With Legacy, the submit step must run before CalculateFirstRecentFrame, because the
            // bonus pass reads the shot type that submit step has just written for this turn. If
            // the setting matches neither engine, nothing is stored and only the display refresh
            // below runs.
            if (ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Legacy){
                SubmitScoreToScoreBoard_LegacySystem(boardNumber,frameNumber,turnNumber,fallenPins);
                CalculateFirstRecentFrame(boardNumber,frameNumber,turnNumber,fallenPins);
            }
            else if (ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Modern){
               
                // The Modern path stores marks and shot types only; no bonus pass runs for it, and
                // instead of advancing the turn it only asks the game controller to update its
                // recording state.
                SubmitScoreToScoreBoard_ModernSystem(boardNumber,frameNumber,turnNumber,fallenPins);
                ClassReferencesGamePlayModel.instance.gameControllerScript.UpdateRecordingState();
            }

            // Runs for both engines, after the engine has written its text, so the visible
            // scoreboard rows copy the newest rule board values.
            UpdateNow(boardNumber, frameNumber);
            UpdateTotalInScoreBoard(boardNumber);

            // The jackpot margin singleton is checked for null, so scenes without it still score
            // normally.
            if(JackpotMarginUpdate.instance != null)
                JackpotMarginUpdate.instance.UpdateMargin();
        }

        /// <summary>
        /// Writes the mark, shot type and message for one roll without computing any totals. For
        /// normal frames only turns 0 and 1 set marks; any later turn only has its pin count
        /// stored. Super frames use the separate superFrameBoard data and superFrameBoardUI rows.
        /// Any other frame type does nothing at all.
        /// </summary>
        void SubmitScoreToScoreBoard_ModernSystem (int boardNumber, int frameNumber, int turnNumber, int fallenPins) 
        {
            if(GameManager.CreateFactory().frameType == GameModel.FrameType.NormalFrame){
                // The pin count is stored before the switch so that turn 1 can read turn 0's count
                // back from the data when testing for a spare.
                ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].fallenPins = fallenPins;         
                switch(turnNumber){
                    case 0 :
                        if(fallenPins == 10){
                            // A strike's X goes into the turn 1 box, leaving the turn 0 box
                            // untouched. ShowShotMessage_Modern is not called here, so the
                            // controller keeps the Strike shot type just set.
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[frameNumber].turn[turnNumber+1].text = "X";
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.Strike;
                            ClassReferencesGamePlayModel.instance.gameControllerScript.SetShotTypeStrikeBall();
                            ClassReferencesUIModel.instance.uIcontrollerScript.ShowGameMessage("Strike");
                        }
                        else if(fallenPins == 0){
                            // A zero is shown as a dash, and ShowShotMessage_Modern then shows
                            // either Miss or Time Out.
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[frameNumber].turn[turnNumber].text = "-";
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.NoType;
                            
                            ShowShotMessage_Modern(fallenPins);

                        }
                        else{
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[frameNumber].turn[turnNumber].text = fallenPins.ToString();
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.NoType;

                            ShowShotMessage_Modern(fallenPins);
                        }
                        break;
                    case 1:
                        
                        // The spare test uses the sum of both rolls: 6 then 4 gives 10 and shows a
                        // slash, while 6 then 3 gives 9 and shows 3. The sum is tested before the
                        // zero case.
                        int totalReturnPin = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[0].fallenPins + fallenPins;
                            if(totalReturnPin == 10){
                                ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[frameNumber].turn[turnNumber].text = "/";
                                ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.Spare;
                                ClassReferencesGamePlayModel.instance.gameControllerScript.SetShotTypeSpareBall();
                                ClassReferencesUIModel.instance.uIcontrollerScript.ShowGameMessage("Spare");
                            }
                            else if(fallenPins == 0){
                                
                                ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[frameNumber].turn[turnNumber].text = "-";
                                ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.NoType;
                                
                                ShowShotMessage_Modern(fallenPins);
                            }
                            else{
                                ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[frameNumber].turn[turnNumber].text = fallenPins.ToString();
                                ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.NoType;


                                ShowShotMessage_Modern(fallenPins);
                            }
                        break;
                    // Turns beyond 1 keep the pin count stored above but get no mark, shot type or
                    // message.
                    default :
                        break;
            }
            }
            else if (GameManager.CreateFactory().frameType == GameModel.FrameType.SuperFrame){
                Debug.Log("SubmitScoreToScoreBoard_ModernSystem for SuperShot");

                // Super frames are numbered after the regular game: with a game length of 10,
                // frameNumber 10 maps to super frame 0 and 11 to super frame 1.
                int superFrameNumber = frameNumber - ClassReferencesGamePlayModel.instance.ruleBoardScript.GetGameLength();
                ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[boardNumber].frame[superFrameNumber].turn[turnNumber].fallenPins = fallenPins;         
                Debug.Log("boardNumber " + boardNumber);
                Debug.Log("superFrameNumber " + superFrameNumber);
                Debug.Log("turnNumber " + turnNumber);

                Debug.Log("superFrameBoardUI count " + ClassReferencesUIModel.instance.scoreBoardScript.superFrameBoardUI.Count);
                Debug.Log("superFrameBoardUI frameList count " + ClassReferencesUIModel.instance.scoreBoardScript.superFrameBoardUI[0].frameList.Count);
                Debug.Log("superFrameBoardUI frameList turnScore count " + ClassReferencesUIModel.instance.scoreBoardScript.superFrameBoardUI[0].frameList[0].turnScore.Count);

                // Chooses the UI row: super frame 0 uses row boardNumber and super frame 1 uses
                // boardNumber+2, matching the row pairs in UpdateSuperFrameResult. Any other super
                // frame number falls back to row 0, while the data write above still uses
                // boardNumber.
                int thisBoardNumber = 0;
                if(superFrameNumber == 0)
                {
                    thisBoardNumber = boardNumber;
                }
                else if(superFrameNumber == 1)
                {
                    thisBoardNumber = boardNumber+2;
                }

                // Only turn 0 is handled in super frames; other turns keep their stored pin count
                // without a mark. Each super frame row has one frame, so every mark here goes to
                // frameList[0].turnScore[0], including the strike X.
                switch(turnNumber){
                    case 0 :
                        if(fallenPins == 10){
                            ClassReferencesUIModel.instance.scoreBoardScript.superFrameBoardUI[thisBoardNumber].frameList[0].turnScore[0].text = "X";
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[boardNumber].frame[superFrameNumber].turn[turnNumber].shotType = GameModel.ShotType.Strike;
                            ClassReferencesGamePlayModel.instance.gameControllerScript.SetShotTypeStrikeBall();
                            ClassReferencesUIModel.instance.uIcontrollerScript.ShowGameMessage("Strike");
                        }
                        else if(fallenPins == 0){
                            ClassReferencesUIModel.instance.scoreBoardScript.superFrameBoardUI[thisBoardNumber].frameList[0].turnScore[0].text = "-";
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[boardNumber].frame[superFrameNumber].turn[turnNumber].shotType = GameModel.ShotType.NoType;      
                            ShowShotMessage_Modern(fallenPins);
                        }
                        else{
                            ClassReferencesUIModel.instance.scoreBoardScript.superFrameBoardUI[thisBoardNumber].frameList[0].turnScore[0].text = fallenPins.ToString();
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[boardNumber].frame[superFrameNumber].turn[turnNumber].shotType = GameModel.ShotType.NoType;
                            ShowShotMessage_Modern(fallenPins);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Unless the controller already holds GutterBall, resets its shot type to NoType and shows
        /// the pin count, or Miss, or Time Out when the input manager has flagged a timeout. With
        /// GutterBall both steps are skipped, so that type is kept and no message is shown.
        /// </summary>
        void ShowShotMessage_Modern (int fallenPins) 
        {
            Debug.Log("ShowShotMessage_Modern");
            if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetShotType() != GameModel.ShotType.GutterBall){
                ClassReferencesGamePlayModel.instance.gameControllerScript.SetShotTypeNoTypeBall();
                if(fallenPins != 0){
                    ClassReferencesUIModel.instance.uIcontrollerScript.ShowGameMessage(fallenPins.ToString());
                }
                else{
                    if(!ClassReferencesUIModel.instance.inputManagerScript.isTimeOut)
                        ClassReferencesUIModel.instance.uIcontrollerScript.ShowGameMessage("Miss");
                    else
                        ClassReferencesUIModel.instance.uIcontrollerScript.ShowGameMessage("Time Out");
                }
            }
        }

        /// <summary>
        /// Legacy scoring for one roll: stores the count, adds it to the frame's own total and the
        /// board's running total, picks the mark and shot type from this turn and earlier rolls,
        /// then moves play on through IncreaseTurn or IncreaseFrame. Turn 2 is only valid in frames
        /// whose turn list has three entries.
        /// </summary>
        void SubmitScoreToScoreBoard_LegacySystem (int boardNumber, int frameNumber, int turnNumber, int fallenPins) 
        {
            Debug.Log("SubmitScoreToScoreBoard_LegacySystem");
            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].fallenPins = fallenPins;         
            // The frame total here holds only this frame's pins plus bonuses later added by
            // CalculateFirstRecentFrame; it becomes a cumulative game total only once
            // CalculateFrame adds the previous frame's total.
            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].totalScore += fallenPins;
            // Bumps the board's running total and display at once; CalculateTotalOfBoard may
            // overwrite that total later in the same SubmitScore call.
            AddScoreToScoreboard(boardNumber, fallenPins);

            
            // Every count other than 10 is first written as digits; the switch below replaces a
            // zero with a dash and a spare with a slash. A 10 skips this, so its box is set only
            // by the strike branches. A message appears only for a non-zero count and only when
            // the shot was not a gutter ball.
            if (fallenPins != 10){
                ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[frameNumber].turn[turnNumber].text = fallenPins.ToString();
                if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetShotType() != GameModel.ShotType.GutterBall){
                    ClassReferencesGamePlayModel.instance.gameControllerScript.SetShotTypeNoTypeBall();
                    if(fallenPins == 1){
                        ClassReferencesUIModel.instance.uIcontrollerScript.ShowGameMessage(fallenPins.ToString());
                    }
                    else if(fallenPins != 0){
                        ClassReferencesUIModel.instance.uIcontrollerScript.ShowGameMessage(fallenPins.ToString());
                    }
                }
            }
            switch(turnNumber){
                case 0 :
                    // A zero on turn 0 is a Miss; the dash replaces the 0 written above, and
                    // IncreaseTurn keeps play in this frame for turn 1.
                    if(fallenPins == 0){
                        ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.Miss;
                        ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[frameNumber].turn[turnNumber].text = "-";

                        if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetShotType() != GameModel.ShotType.GutterBall){
                            ClassReferencesGamePlayModel.instance.gameControllerScript.SetShotTypeMissBall();
                            if(!ClassReferencesUIModel.instance.inputManagerScript.isTimeOut)
                                ClassReferencesUIModel.instance.uIcontrollerScript.ShowGameMessage("Miss");
                            else
                                ClassReferencesUIModel.instance.uIcontrollerScript.ShowGameMessage("Time Out");
                        }
                        IncreaseTurn();
                    }
                    else if(fallenPins == 10){
                        // first turn as a Strike type
                        ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.Strike;

                        // The strike X goes into the turn 0 box only in the frame at the last
                        // index of the list; in earlier frames it goes into the turn 1 box, as in
                        // the Modern path. The shot type, controller state and Strike message are
                        // the same either way.
                        if(ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame.Count-1 == frameNumber){ // CHECK this is an 10th FRAME
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[frameNumber].turn[turnNumber].text = "X";
                            ClassReferencesGamePlayModel.instance.gameControllerScript.SetShotTypeStrikeBall();
                            ClassReferencesUIModel.instance.uIcontrollerScript.ShowGameMessage("Strike");
                        }
                        else{
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[frameNumber].turn[turnNumber+1].text = "X";
                            ClassReferencesGamePlayModel.instance.gameControllerScript.SetShotTypeStrikeBall();
                            ClassReferencesUIModel.instance.uIcontrollerScript.ShowGameMessage("Strike");
                        }

                        // With three turn slots, Count-3 is 0 and matches turn 0, so a strike
                        // earns another roll: the chance count is raised and play stays in this
                        // frame. With two slots it is -1 and never matches, so the strike ends the
                        // frame at once.
                        if(ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn.Count-3 == turnNumber){ //CHECK this is an 10th FRAME
                            ClassReferencesGamePlayModel.instance.gameControllerScript.IncreaseTotalNumberOfChance();
                            IncreaseTurn();
                        }
                        else{
                            IncreaseFrame();
                        }
                    }
                    else{
                        // first turn as a NoStrike or Spare type
                        IncreaseTurn();
                    }
                    break;
                case 1 :
                    // A zero on turn 1 is recorded as a Miss and calls IncreaseTurn without
                    // checking turn 0 or the number of slots.
                    if(fallenPins == 0){
                        // NoReturnPins
                        ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.Miss;
                        ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[frameNumber].turn[turnNumber].text = "-";

                        if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetShotType() != GameModel.ShotType.GutterBall){
                            ClassReferencesGamePlayModel.instance.gameControllerScript.SetShotTypeMissBall();
                            if(!ClassReferencesUIModel.instance.inputManagerScript.isTimeOut)
                                ClassReferencesUIModel.instance.uIcontrollerScript.ShowGameMessage("Miss");
                            else
                                ClassReferencesUIModel.instance.uIcontrollerScript.ShowGameMessage("Time Out");
                        }
                        IncreaseTurn();
                    }
                    else{
                        // calculate with first turn + this turn
                        int fallenPinsInTwoTurns = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[0].fallenPins + fallenPins;

                        // A second strike is recognised only when turn 0 was a Strike. Because a
                        // turn 0 strike ends a two-slot frame, this branch can only be reached in
                        // three-slot frames.
                        if(ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[0].shotType == GameModel.ShotType.Strike && fallenPins == 10){
                            // strike type
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.Strike;
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[frameNumber].turn[turnNumber].text = "X";
                            ClassReferencesGamePlayModel.instance.gameControllerScript.SetShotTypeStrikeBall();
                            ClassReferencesUIModel.instance.uIcontrollerScript.ShowGameMessage("Strike");
                            IncreaseTurn();
                        }
                        else if(fallenPinsInTwoTurns == 10){
                            // This frame is Spare
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.Spare;
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[frameNumber].turn[turnNumber].text = "/";
                            ClassReferencesGamePlayModel.instance.gameControllerScript.SetShotTypeSpareBall();
                            ClassReferencesUIModel.instance.uIcontrollerScript.ShowGameMessage("Spare");

                            
                            // Count-2 equals 1 only for three turn slots, so a spare there grants
                            // a third roll through IncreaseTotalNumberOfChance; in a two-slot
                            // frame the spare ends the frame.
                            if(ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn.Count-2 == turnNumber){ //CHECK this is an 10th FRAME
                                ClassReferencesGamePlayModel.instance.gameControllerScript.IncreaseTotalNumberOfChance();
                                IncreaseTurn();
                            }
                            else{
                                IncreaseFrame();
                            }
                        }
                        else{
                            // this frame is NoStrike/NoType type
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.NoStrike;
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[frameNumber].turn[turnNumber].text = fallenPins.ToString();
                            IncreaseTurn();
                        }
                    }
                    break;
                case 2 :
                    // A zero on turn 2 is a Miss and calls IncreaseTurn, unlike the non-zero
                    // results below, which end the frame.
                    if(fallenPins == 0){
                        // NoReturnPins
                        ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.Miss;
                        ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[frameNumber].turn[turnNumber].text = "-";

                        if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetShotType() != GameModel.ShotType.GutterBall){
                            ClassReferencesGamePlayModel.instance.gameControllerScript.SetShotTypeMissBall();
                            if(!ClassReferencesUIModel.instance.inputManagerScript.isTimeOut)
                                ClassReferencesUIModel.instance.uIcontrollerScript.ShowGameMessage("Miss");
                            else
                                ClassReferencesUIModel.instance.uIcontrollerScript.ShowGameMessage("Time Out");
                        }

                        IncreaseTurn();
                    }
                    else{
                        // calculate with second turn + this turn
                        int fallenPinsInTwoTurns = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[1].fallenPins + fallenPins;
                        // A 10 is a Strike only when turn 1 was a Strike or Spare. After a turn 1
                        // Spare any lower count is NoStrike, and the spare test below is never
                        // reached for it.
                        if((ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[1].shotType == GameModel.ShotType.Strike || ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[1].shotType == GameModel.ShotType.Spare) && fallenPins == 10){
                            // second turn is a Strike type or Spare type, Strike type
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.Strike;
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[frameNumber].turn[turnNumber].text = "X";
                            ClassReferencesGamePlayModel.instance.gameControllerScript.SetShotTypeStrikeBall();
                            ClassReferencesUIModel.instance.uIcontrollerScript.ShowGameMessage("Strike");
                        }else if(ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[1].shotType == GameModel.ShotType.Spare && fallenPins != 10){
                            // spare before, so it is NoStrike
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.NoStrike;
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[frameNumber].turn[turnNumber].text = fallenPins.ToString();
                        }
                        else if(fallenPinsInTwoTurns == 10){
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.Spare;
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[frameNumber].turn[turnNumber].text = "/";
                            ClassReferencesGamePlayModel.instance.gameControllerScript.SetShotTypeSpareBall();
                            ClassReferencesUIModel.instance.uIcontrollerScript.ShowGameMessage("Spare");
                        }
                        else{
                            // this frame is NoStrike/NoType type
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.NoStrike;
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[frameNumber].turn[turnNumber].text = fallenPins.ToString();
                        }

                        // Every non-zero turn 2 ends the frame, whichever mark was chosen above.
                        IncreaseFrame();
                    }
                    break;
                default :
                    break;
            }
        }

        /// <summary>
        /// Updates the recording state first and only then asks the controller to move to the next
        /// turn; IncreaseFrame keeps the same order.
        /// </summary>
        void IncreaseTurn () 
        {
            ClassReferencesGamePlayModel.instance.gameControllerScript.UpdateRecordingState();
            ClassReferencesGamePlayModel.instance.gameControllerScript.IncreaseTurn();
        }

        void IncreaseFrame () 
        {
            ClassReferencesGamePlayModel.instance.gameControllerScript.UpdateRecordingState();
            ClassReferencesGamePlayModel.instance.gameControllerScript.IncreaseFrame();
        }

        /// <summary>
        /// Turns a frame's own total into a cumulative game total by adding the previous frame's
        /// value, shows it and recomputes the board total. Example: frame 0 holds 17 and frame 1
        /// holds 7 of its own, so frame 1 becomes 24. The addition is not idempotent, so a second
        /// call on the same frame adds the previous total again.
        /// </summary>
        void CalculateFrame (int boardNumber,int frameNumber) 
        {
            // Frame 0 has no predecessor, so its own total is shown as it stands.
            if(frameNumber == 0){
                ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[frameNumber].totalScore.text = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].totalScore.ToString();
                CalculateTotalOfBoard(boardNumber,frameNumber);
            }
            else if(frameNumber > 0){
                ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].totalScore = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].totalScore + ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber-1].totalScore;
                ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[frameNumber].totalScore.text = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].totalScore.ToString();

                CalculateTotalOfBoard(boardNumber,frameNumber);
            }
        }

        /// <summary>
        /// Legacy bonus pass run after each roll. It adds this roll to the previous frame when that
        /// frame ended in a strike or spare, and to the frame two back after consecutive strikes.
        /// It calls CalculateFrame on a frame once its score is final. Beyond frame 1 both earlier
        /// frames are checked, frame 1 looks only at frame 0, and frame 0 only at itself.
        /// </summary>
        void CalculateFirstRecentFrame (int boardNumber, int frameNumber, int turnNumber, int fallenPins) 
        {
            if(frameNumber > 1){
                // Previous frame was a strike, so its bonus is the next two rolls. A turn 0 strike
                // ends a two-slot frame, so a strike's second bonus ball can be turn 0 of the
                // frame after next. For that reason turn 0 also feeds the frame two back.
                if(ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber-1].turn[0].shotType == GameModel.ShotType.Strike){
                    switch(turnNumber){
                        // Turn 0 gives the previous strike a bonus ball and, through
                        // CalculateSecondRecentFrame, gives a strike two frames back its second
                        // one; the board total is then recomputed starting from frameNumber-2.
                        case 0:
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber-1].totalScore += fallenPins;
                            CalculateSecondRecentFrame(boardNumber,frameNumber,fallenPins);
                            CalculateTotalOfBoard(boardNumber,frameNumber-2);
                            break;
                        // Turn 1 is the previous strike's second bonus ball, so the previous frame
                        // is finalised now. When this frame also began with a strike, which only a
                        // three-slot frame allows, only CalculateFrame runs; otherwise the board
                        // total is recomputed first.
                        case 1:
                            if(ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[0].shotType == GameModel.ShotType.Strike){
                                // two strikes
                                ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber-1].totalScore += fallenPins;
                                CalculateFrame(boardNumber,frameNumber-1);
                            }else{
                                ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber-1].totalScore += fallenPins;
                                CalculateTotalOfBoard(boardNumber,frameNumber-1);  
                                CalculateFrame(boardNumber,frameNumber-1);
                            }

                            // The current frame is finalised as well when it is open, with no
                            // strike on turn 0 and no spare on turn 1.
                            if(ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber-1].shotType != GameModel.ShotType.Strike && ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType != GameModel.ShotType.Spare){
                                CalculateFrame(boardNumber,frameNumber);
                            }
                            break;
                        // A turn 2 roll is the last a frame can have, so the current frame is
                        // finalised.
                        case 2:
                            CalculateFrame(boardNumber,frameNumber);
                            break;
                        default:
                            break;
                    }
                }
                else if(ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber-1].turn[1].shotType == GameModel.ShotType.Spare){
                    switch(turnNumber){
                        case 0:
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber-1].totalScore += fallenPins;
                            CalculateTotalOfBoard(boardNumber,frameNumber-1);
                            CalculateFrame(boardNumber,frameNumber-1);
                            break;
                        case 1:
                            // On turn 1 the current frame is finalised when it is open. The first
                            // test covers two-slot frames, whose last index is 1; the second
                            // covers three-slot frames that did not begin with a strike. A spare
                            // waits for a later roll.
                            if(ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn.Count-1 == turnNumber && ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType != GameModel.ShotType.Spare){
                                CalculateFrame(boardNumber,frameNumber);
                            }else if(ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[0].shotType != GameModel.ShotType.Strike && ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType != GameModel.ShotType.Spare){
                                CalculateFrame(boardNumber,frameNumber);
                            }
                            break;
                        case 2:
                            CalculateFrame(boardNumber,frameNumber);
                            break;
                        default:
                            break;
                    }
                }
                else if(ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber-1].turn[0].shotType != GameModel.ShotType.Strike && ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber-1].turn[1].shotType != GameModel.ShotType.Spare){
                    switch(turnNumber){
                        case 0:
                            break;
                        case 1:
                            if(ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn.Count-1 == turnNumber && ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType != GameModel.ShotType.Spare){
                                CalculateFrame(boardNumber,frameNumber);
                            }else if(ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[0].shotType != GameModel.ShotType.Strike && ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType != GameModel.ShotType.Spare){
                                CalculateFrame(boardNumber,frameNumber);
                            }
                            break;
                        case 2:
                            CalculateFrame(boardNumber,frameNumber);
                            break;
                        default:
                            break;
                    }
                }
            }
            else if(frameNumber > 0){
                // for NORMAL PLAY / SECOND FRAME Calculate Cascade
                if(ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber-1].turn[0].shotType == GameModel.ShotType.Strike){
                    ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber-1].totalScore += fallenPins;
                    CalculateTotalOfBoard(boardNumber,frameNumber-1);
                    switch(turnNumber){
                        case 0 :
                            break;
                        case 1:
                            CalculateFrame(boardNumber,frameNumber-1);
                            if(ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType != GameModel.ShotType.Spare){
                                CalculateFrame(boardNumber,frameNumber);
                            }
                            break;
                        default:
                            break;
                    }
                }
                else if(ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber-1].turn[1].shotType == GameModel.ShotType.Spare){
                    switch(turnNumber){
                        case 0 :
                            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber-1].totalScore += fallenPins;
                            CalculateTotalOfBoard(boardNumber,frameNumber-1);
                            CalculateFrame(boardNumber,frameNumber-1);
                            break;
                        case 1:
                            if(ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType != GameModel.ShotType.Spare){
                                CalculateFrame(boardNumber,frameNumber);
                            }
                            break;
                        default:
                            break;
                    }
                }
                else if(ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber-1].turn[1].shotType == GameModel.ShotType.NoStrike || ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber-1].turn[1].shotType == GameModel.ShotType.Miss){
                    if(turnNumber == 1 && ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType != GameModel.ShotType.Spare){
                        CalculateFrame(boardNumber,frameNumber);
                    }
                }
            }
            else{
                // for FIRST FRAME
                if(turnNumber == 1 && ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType != GameModel.ShotType.Spare){
                    CalculateFrame(boardNumber,frameNumber);
                }
            }
        }
        
        
        /// <summary>
        /// Adds this roll as the second bonus ball of a strike two frames back, shows the new value
        /// and recomputes the board total. It is called only from the frameNumber &gt; 1 branch, so
        /// frameNumber-2 is never negative.
        /// </summary>
        void CalculateSecondRecentFrame (int boardNumber, int frameNumber, int fallenPins) 
        {
            if(ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber-2].turn[0].shotType == GameModel.ShotType.Strike){
                ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber-2].totalScore += fallenPins;
                ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[frameNumber-2].totalScore.text = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber-2].totalScore.ToString();
                CalculateTotalOfBoard(boardNumber,frameNumber-2);

                // For frame 0, CalculateFrame would only repeat the text and board total just set
                // above, so it is called only for later frames, which it makes cumulative.
                if(frameNumber > 2){
                    CalculateFrame(boardNumber,frameNumber-2);
                }
            }
        }
        /// <summary>
        /// Sets the board total to the sum of frame totals from frameNumber up to currentFrame, but
        /// only when frameNumber is 0, 1 or 2 frames back; further back the stored total is kept
        /// and only the text is refreshed. Example: currentFrame 5 and frameNumber 4 gives frame[4]
        /// + frame[5].
        /// </summary>
        void CalculateTotalOfBoard(int boardNumber , int frameNumber) 
        {
            if(frameNumber == currentFrame){
                ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].totalScore = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].totalScore;
            }
            else if(frameNumber == currentFrame-1){
                ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].totalScore = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].totalScore + ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber + 1].totalScore;
            }			
            else if(frameNumber == currentFrame-2){
                ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].totalScore = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber].totalScore + ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber+1].totalScore + ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].frame[frameNumber+2].totalScore;
            }
            
            // The displayed value adds bonusPinScore; only boards 0 and 1 have their text updated,
            // so any other board keeps its stored total without a display change.
            if(boardNumber == 0){
                int netTotalScore = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].totalScore + ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].bonusPinScore;
                ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].totalScore.text = netTotalScore.ToString();

            }else if(boardNumber == 1){
                int netTotalScore = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].totalScore + ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].bonusPinScore;
                ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].totalScore.text = netTotalScore.ToString();
            }
        }

        /// <summary>
        /// Accumulates bonus pins apart from the rolled score, so totalScore stays the pin-only sum
        /// that GetTotalScore returns while the text shows both. Example: totalScore 85 with
        /// bonuses of 5 and 3 shows 93.
        /// </summary>
        public void UpdateBonusPinScore(int boardNumber , int thisScore) 
        {
            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].bonusPinScore = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].bonusPinScore + thisScore;
            if(boardNumber == 0){
                int netTotalScore = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].totalScore + ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].bonusPinScore;
                ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].totalScore.text = netTotalScore.ToString();

            }else if(boardNumber == 1){
                int netTotalScore = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].totalScore + ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].bonusPinScore;
                ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].totalScore.text = netTotalScore.ToString();
            }
            // Under Legacy this copies the combined text to the scoreboard row; under Modern,
            // UpdateTotalInScoreBoard rewrites the same text from totalScore alone.
            UpdateTotalInScoreBoard(boardNumber);
        }

        /// <summary>
        /// Adds a Legacy roll to the board's running total and shows it at once with bonusPinScore
        /// included.
        /// </summary>
        void AddScoreToScoreboard (int boardNumber, int thisScore) 
        {
            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].totalScore += thisScore;
            ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].totalScore.text = (ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].totalScore + ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].bonusPinScore).ToString();
        }

        /// <summary>
        /// Returns board 0's pin score only, without bonusPinScore, and ignores board 1.
        /// </summary>
        public int GetTotalScore ()
        {
            return ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[0].totalScore;
        }
        
        /// <summary>
        /// Clears the scoreboard UI when the canvas script reference is set, then destroys the rule
        /// board instance. The check uses Unity's object truth test, so a destroyed canvas script
        /// also skips the reset.
        /// </summary>
        public void ResetBoard () 
        {
            // ResetScoreBoardUI
            Debug.Log("ResetBoard");
            
            if(ClassReferencesUIModel.instance.canvasGamePlayScript)
            {
                ClassReferencesUIModel.instance.canvasGamePlayScript.ResetScoreBoardUI();
            }

            // Unity destroys the object at the end of the current frame, not immediately.
            Destroy(ruleBoardObject);
        }

        /// <summary>
        /// Reads a shot type from board 0 only. In super frames the frame argument is replaced by
        /// the controller's currentSuperShot, which indexes superFrameBoard frames directly.
        /// </summary>
        public GameModel.ShotType GetShotType (int frame, int turn) 
        {
            if(GameManager.CreateFactory().frameType == GameModel.FrameType.SuperFrame){
                frame = ClassReferencesGamePlayModel.instance.gameControllerScript.currentSuperShot;
                return ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[0].frame[frame].turn[turn].shotType;
            }
            else{
                return ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[0].frame[frame].turn[turn].shotType;
            }
        }
        /// <summary>
        /// Same lookup as GetShotType but for the stored pin count; in super frames the frame
        /// argument is ignored in the same way.
        /// </summary>
        public int GetFallenPins (int frame, int turn) 
        { 
            if(GameManager.CreateFactory().frameType == GameModel.FrameType.SuperFrame){
                frame = ClassReferencesGamePlayModel.instance.gameControllerScript.currentSuperShot;
                return ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[0].frame[frame].turn[turn].fallenPins;
            }
            else{
                return ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[0].frame[frame].turn[turn].fallenPins;
            }
        }

        /// <summary>
        /// Copies one board's total into the visible scoreboard. Board n uses row n, or row n+2
        /// when IsSecondHalf is true, so extraScore is a row offset, not a score.
        /// </summary>
        public void UpdateTotalInScoreBoard (int boardNumber) 
        {
            if(GameManager.CreateFactory().frameType == GameModel.FrameType.NormalFrame){
                int extraScore = 0;
                if(ClassReferencesUIModel.instance.scoreBoardScript.IsSecondHalf()){
                    extraScore = 2;
                }
                // Legacy copies the text already built on the rule board UI, which includes
                // bonusPinScore; Modern rewrites both texts from totalScore alone.
                if(ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Legacy){                
                    ClassReferencesUIModel.instance.scoreBoardScript.ruleBoardUI[boardNumber+extraScore].toatalScoreOfBoard.text = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].totalScore.text;
                }
                else if(ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Modern){
                    int netScore = ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[boardNumber].totalScore;
                    ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].totalScore.text = netScore.ToString();
                    ClassReferencesUIModel.instance.scoreBoardScript.ruleBoardUI[boardNumber+extraScore].toatalScoreOfBoard.text = netScore.ToString();
                }
            
            }
            else{ // for super frame
                // Super frames get no total here, only a log line.
                Debug.Log("UpdateTotalInScoreBoard for super frame");
            }
        }

        /// <summary>
        /// Copies frameResult for a three-frame window into frameCondition on both boards' rows for
        /// the current half. The window ends at the given frame, clamped so it starts at frame 0
        /// and never passes the last frame. With a game length of 10, forThisFrame 0 or 1 shows
        /// frames 0 to 2, 5 shows 3 to 5, and 9 shows 7 to 9.
        /// </summary>
        public void UpdateFrameResult (int forThisFrame)
        {
            Debug.Log("UpdateFrameResult " + forThisFrame);
            // Row offset: 2 sends the writes to the second-half rows.
            int extraScore = 0;
            
            if(ClassReferencesUIModel.instance.scoreBoardScript.IsSecondHalf()){
                extraScore = 2;
            }

            int tempFrame = forThisFrame;


            // The lower clamp is tested first, so in a game shorter than three frames the window
            // still starts at index 0 and its later slots point past the frame list.
            if(tempFrame < 2)
            {
                tempFrame = 2;
            }
            else
            if(tempFrame > (ClassReferencesGamePlayModel.instance.ruleBoardScript.GetGameLength()-1) ){
                tempFrame = ClassReferencesGamePlayModel.instance.ruleBoardScript.GetGameLength()-1;
            }
                
            for (int j = 0; j < 3; j++)
            {   
                // ArgumentOutOfRangeException, which a List indexer throws, derives from
                // ArgumentException, so a missing frame or row is logged and the loop moves on to
                // the next slot.
                try
                {
                    ClassReferencesUIModel.instance.scoreBoardScript.ruleBoardUI[extraScore].frameList[j].frameCondition =
                    ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[0].frame[tempFrame-2].frameResult;

                    ClassReferencesUIModel.instance.scoreBoardScript.ruleBoardUI[1+extraScore].frameList[j].frameCondition =
                    ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[1].frame[tempFrame-2].frameResult;

                }
                catch (System.ArgumentException e)
                {
                    Debug.Log(e);
                }

                tempFrame += 1;
            }
        }

        /// <summary>
        /// Shows each board's result for one super frame: super frame 0 goes to UI rows 0 and 1,
        /// super frame 1 to rows 2 and 3, and any other value keeps rows 0 and 1. Board 0's data
        /// goes to the first row of the pair and board 1's to the second.
        /// </summary>
        public void UpdateSuperFrameResult (int forThisFrame)
        {
            Debug.Log("forThisFrame " + forThisFrame);
            int boardID = 0;
            int boardID2 = 1;
            
            if(forThisFrame == 0){
                boardID = 0;
                boardID2 = 1;
            }
            else if(forThisFrame == 1){
                boardID = 2;
                boardID2 = 3;
            }
            
            Debug.Log("frameResult 0 => "  + ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[0].frame[forThisFrame].frameResult );
            Debug.Log("frameResult 1 => "  + ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[1].frame[forThisFrame].frameResult );
            

            ClassReferencesUIModel.instance.scoreBoardScript.superFrameBoardUI[boardID].frameList[0].frameCondition =
            ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[0].frame[forThisFrame].frameResult;

            ClassReferencesUIModel.instance.scoreBoardScript.superFrameBoardUI[boardID2].frameList[0].frameCondition =
            ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[1].frame[forThisFrame].frameResult;
        }

        /// <summary>
        /// Copies one board's rule board texts into the three visible frame slots for the current
        /// half, using the same clamped window as UpdateFrameResult. Each field has its own try
        /// block, so one missing box does not stop the others. It then refreshes frame results for
        /// whichever user played last.
        /// </summary>
        public void UpdateNow(int boardNumber, int forThisFrame)
        {
            
            int extraScore = 0;

            if(ClassReferencesUIModel.instance.scoreBoardScript.IsSecondHalf()){
                extraScore = 2;
            }

            int tempFrame = forThisFrame;

            // Slot i shows frame index tempFrame-2+i; with a game length of 10, forThisFrame 4
            // gives frames 2, 3 and 4.
            if(tempFrame < 2)
            {
                tempFrame = 2;
            }
            else
            if(tempFrame > (ClassReferencesGamePlayModel.instance.ruleBoardScript.GetGameLength()-1) ){
                tempFrame = ClassReferencesGamePlayModel.instance.ruleBoardScript.GetGameLength()-1;
            }
            for(int i = 0;i < 3;i++)
            {
                try
                {
                    ClassReferencesUIModel.instance.scoreBoardScript.ruleBoardUI[boardNumber+extraScore].frameList[i].turnScore[0].text = 
                    ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[tempFrame-2].turn[0].text;
                }
                catch (System.ArgumentException e)
                {
                    Debug.Log(e);
                }

                try
                {

                    ClassReferencesUIModel.instance.scoreBoardScript.ruleBoardUI[boardNumber+extraScore].frameList[i].turnScore[1].text = 
                    ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[tempFrame-2].turn[1].text;

                }
                catch (System.ArgumentException e)
                {
                    Debug.Log(e);
                }

                try
                {
                    // The turn 2 box is copied only into the third slot, and only in the second
                    // half; every other slot gets just the first two boxes.
                    if(ClassReferencesUIModel.instance.scoreBoardScript.IsSecondHalf() && i == 2)
                    {
                    ClassReferencesUIModel.instance.scoreBoardScript.ruleBoardUI[boardNumber+extraScore].frameList[i].turnScore[2].text = 
                    ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[tempFrame-2].turn[2].text;
                    }

                }
                catch (System.ArgumentException e)
                {
                    Debug.Log(e);
                }


                try
                {
                    ClassReferencesUIModel.instance.scoreBoardScript.ruleBoardUI[boardNumber+extraScore].frameList[i].totalScoreOfFrame.text =
                    ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoardUI[boardNumber].frameList[tempFrame-2].totalScore.text;
                }
                catch (System.ArgumentException e)
                {
                    Debug.Log(e);
                }

                try
                {
                    // Frame number labels are written only on rows 0 and 2, the first board's row
                    // in each half; the label is one-based, so index 0 shows 1.
                    if( (boardNumber+extraScore)== 0 || (boardNumber+extraScore) == 2){
                        ClassReferencesUIModel.instance.scoreBoardScript.ruleBoardUI[boardNumber+extraScore].frameList[i].frameNumber.text = (tempFrame-1).ToString();
                    }
                }
                catch (System.ArgumentException e)
                {
                    Debug.Log(e);
                }
                
                tempFrame += 1;
            }

            // Frame results follow the previous turn's user and that user's own frame, not the
            // forThisFrame passed in; if previousTurn matches neither user type, they are not
            // refreshed.
            if(ClassReferencesGamePlayModel.instance.gameControllerScript.previousTurn == GameModel.FirstTurn.UserType_1){
                UpdateFrameResult(ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1);
            }
            else if(ClassReferencesGamePlayModel.instance.gameControllerScript.previousTurn == GameModel.FirstTurn.UserType_2){
                UpdateFrameResult(ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_2);
            }
        }
        

        /// <summary>
        /// Unity creates MonoBehaviour instances itself, so this constructor does no setup;
        /// registration happens in Awake.
        /// </summary>
        public RuleEngineController()
        {
        }
    }
}
