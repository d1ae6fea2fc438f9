/*
 * Scores bowling throws for the boards in ruleBoard, tracking the position of the next throw and
 * the strike and spare bonuses still owed. SubmitScore is the entry point. It records the pins on
 * the turn, adds them to the frame and board totals, classifies the shot and advances boardTurn
 * and boardFrame. CalculateFirstRecentFrame then adds bonus pins to earlier strike or spare frames
 * and turns finished frames into cumulative totals. currentFrame, shotType and totalNumberOfChance
 * are shared across calls and boards, so throws must arrive in order and ResetBoard must run
 * before a new game. A frame with three turn slots is treated as the last frame.
 */
using UnityEngine;
using System.Collections.Generic;
using static Com.Quavovel.Bowling.Gameplay.RuleEngineModel;

namespace Com.Quavovel.Bowling.AIEngine
{
    public class AIRuleBoard : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so the last instance to wake is the one other code reaches.
        /// </summary>
        public static AIRuleBoard instance;

        public List<RuleBoard> ruleBoard;
        /// <summary>
        /// Frame of the throw being submitted. CalculateTotalOfBoard measures how far back a frame
        /// lies from it.
        /// </summary>
        int currentFrame = 0;
        /// <summary>
        /// Latest shot classification, shared between throws. It is reset to NoType on any throw
        /// that is not 10 pins. A GutterBall value survives that reset and Miss, and is kept until
        /// a Strike or Spare overwrites it or ResetBoard clears it.
        /// </summary>
        public GameModel.ShotType shotType;

        /// <summary>
        /// Number of throws allowed in the current frame. It is 2 normally and rises to 3 after a
        /// strike or spare in a three-slot frame. Only ResetBoard lowers it again.
        /// </summary>
        int totalNumberOfChance = 2;
        /// <summary>
        /// Position of the next expected throw. SubmitScore does not read these; it trusts the
        /// frame and turn it is given.
        /// </summary>
        public int boardTurn;
        public int boardFrame;
        public TurnAttributes blankTurn;

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Clears one board for a new game: each turn's pins and shot type, each frame total, and
        /// the board's total and bonus fields. The counters are shared, so they are reset for all
        /// boards at once.
        /// </summary>
        public void ResetBoard(int boardNumber)
        {
            totalNumberOfChance = 2;
            boardTurn = 0;
            boardFrame = 0;
            currentFrame = 0;

            shotType = GameModel.ShotType.NoType;


            for (int T = 0; T < ruleBoard[boardNumber].frame.Count; T++)
            {
                for (int F = 0; F < ruleBoard[boardNumber].frame[T].turn.Count; F++)
                {
                    ruleBoard[boardNumber].frame[T].turn[F].fallenPins = 0;
                    ruleBoard[boardNumber].frame[T].turn[F].shotType = GameModel.ShotType.NoType;
                }

                ruleBoard[boardNumber].frame[T].totalScore = 0;
            }

            ruleBoard[boardNumber].totalScore = 0;
            ruleBoard[boardNumber].bonusPinScore = 0;
        }

        /// <summary>
        /// A turnNumber at or past the allowed count is dropped with nothing changed. Example: turn
        /// 2 in a frame where no strike or spare earned a third throw. Recording runs before the
        /// bonus step because that step reads the shot types just written.
        /// </summary>
        public void SubmitScore(int boardNumber, int frameNumber, int turnNumber, int fallenPins)
        {
            if (turnNumber < totalNumberOfChance)
            {
                currentFrame = frameNumber;
                SubmitScoreToScoreBoard(boardNumber, frameNumber, turnNumber, fallenPins);
                CalculateFirstRecentFrame(boardNumber, frameNumber, turnNumber, fallenPins);
            }
        }

        /// <summary>
        /// Raw pins come first: the turn's count, the frame total and the running board total all
        /// grow by fallenPins before any bonus is applied.
        /// </summary>
        void SubmitScoreToScoreBoard(int boardNumber, int frameNumber, int turnNumber, int fallenPins)
        {
            ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].fallenPins = fallenPins;
            ruleBoard[boardNumber].frame[frameNumber].totalScore += fallenPins;

            AddScoreToScoreboard(boardNumber, fallenPins);

            if (fallenPins != 10 && shotType != GameModel.ShotType.GutterBall)
            {
                shotType = GameModel.ShotType.NoType;
            }
            // The turn index picks the rules. Turn 0 can be a strike. Turn 1 can be a spare, or a
            // second strike after a strike. Turn 2 only happens once an extra throw has been
            // earned.
            switch (turnNumber)
            {
                case 0:
                    //IF NO PINS ARE FALLEN
                    if (fallenPins == 0)
                    {
                        ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.Miss;

                        if (shotType != GameModel.ShotType.GutterBall)
                        {
                            shotType = GameModel.ShotType.Miss;
                        }

                        IncreaseTurn();
                    }

                    //IF 10 PIN IS FALLEN OF FIRST TURN
                    else if (fallenPins == 10)
                    {
                        ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.Strike;

                        if (ruleBoard[boardNumber].frame.Count - 1 == frameNumber)
                        {
                            shotType = GameModel.ShotType.Strike;
                        }
                        else
                        {
                            shotType = GameModel.ShotType.Strike;
                        }

                        //IF LAST FRAME
                        if (ruleBoard[boardNumber].frame[frameNumber].turn.Count - 3 == turnNumber)
                        {
                            IncreaseTotalNumberOfChance();
                            IncreaseTurn();
                        }

                        else
                        {
                            IncreaseFrame();
                        }
                    }
                    else
                    {
                        IncreaseTurn();
                    }
                    break;
                case 1:
                    //IF NO PINS ARE FALLEN
                    if (fallenPins == 0)
                    {
                        ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.Miss;

                        if (shotType != GameModel.ShotType.GutterBall)
                        {
                            shotType = GameModel.ShotType.Miss;
                        }

                        IncreaseTurn();
                    }

                    else
                    {
                        // x is the frame's pins so far. Example: 3 then 7 gives 10 and a Spare. A
                        // strike followed by 4 gives 14, which falls through to NoStrike.
                        int x = ruleBoard[boardNumber].frame[frameNumber].turn[0].fallenPins + fallenPins;

                        //IF FIRST FRAME IS STRIKE OF SECOND FRAME IS STRIKE, THIS FRAME SHOULD BE STRIKE
                        if (ruleBoard[boardNumber].frame[frameNumber].turn[0].shotType == GameModel.ShotType.Strike && fallenPins == 10)
                        {
                            ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.Strike;
                            shotType = GameModel.ShotType.Strike;
                            IncreaseTurn();
                        }

                        //IF THIS FRAME IS SPARE
                        else if (x == 10)
                        {
                            ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.Spare;
                            shotType = GameModel.ShotType.Spare;

                            //IF LAST FRAME, THEN IF FIRST THEN NO STRIKE THEN START NEW FRAME AGAIN
                            if (ruleBoard[boardNumber].frame[frameNumber].turn.Count - 2 == turnNumber)
                            {
                                IncreaseTotalNumberOfChance();
                                IncreaseTurn();
                            }

                            else
                            {
                                IncreaseFrame();
                            }
                        }
                        else
                        {
                            ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.NoStrike;
                            // With two chances this takes boardTurn to 2 and on to the next frame.
                            // With three chances (after a strike in a three-slot frame) play stays
                            // in the frame for the third throw.
                            IncreaseTurn();
                        }
                    }

                    break;
                case 2:
                    //IF NO PINS ARE FALLEN
                    if (fallenPins == 0)
                    {
                        ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.Miss;

                        if (shotType != GameModel.ShotType.GutterBall)
                        {
                            shotType = GameModel.ShotType.Miss;
                        }
                        IncreaseTurn();
                    }

                    else
                    {
                        // x pairs the third throw with the second. Example: strike, 4, 6 gives x =
                        // 10 and marks a Spare. After a Spare on turn 1, any throw that is not 10
                        // pins is NoStrike.
                        int x = ruleBoard[boardNumber].frame[frameNumber].turn[1].fallenPins + fallenPins;

                        //ONLY STRIKE IS POSSIBLE WHEREIN 10 PINS ARE ONLY POSSIBLE
                        if ((ruleBoard[boardNumber].frame[frameNumber].turn[1].shotType == GameModel.ShotType.Strike ||
                            ruleBoard[boardNumber].frame[frameNumber].turn[1].shotType == GameModel.ShotType.Spare) && fallenPins == 10)
                        {
                            ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.Strike;
                            shotType = GameModel.ShotType.Strike;
                        }

                        //IF FIRST SPARE IN LAST FRAME, CHECK IF THIRD IS STRIKE 
                        else if (ruleBoard[boardNumber].frame[frameNumber].turn[1].shotType == GameModel.ShotType.Spare && fallenPins != 10)
                        {
                            ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.NoStrike;
                        }

                        else if (x == 10)
                        {
                            ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.Spare;
                            shotType = GameModel.ShotType.Spare;
                        }

                        else
                        {
                            ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType = GameModel.ShotType.NoStrike;
                        }

                        IncreaseFrame();
                    }
                    break;
            }
        }

        /// <summary>
        /// Moves to the next turn and wraps to the next frame once the allowed count is used.
        /// Example with 2 chances: boardTurn 1 becomes 2, which is above 1, so the frame advances.
        /// </summary>
        void IncreaseTurn()
        {
            boardTurn++;

            if (boardTurn > totalNumberOfChance - 1)
            {
                IncreaseFrame();
            }
        }

        /// <summary>
        /// Leaves totalNumberOfChance unchanged; only ResetBoard sets it back to 2.
        /// </summary>
        void IncreaseFrame()
        {
            boardFrame++;
            boardTurn = 0;
        }

        void IncreaseTotalNumberOfChance()
        {
            totalNumberOfChance++;
        }

        /// <summary>
        /// Makes a finished frame's total cumulative by adding the previous frame's total, then
        /// refreshes the board total from it. Frame 0 has no predecessor, so for frame 0 only the
        /// board total is refreshed. Each call adds the predecessor's total again.
        /// </summary>
        void CalculateFrame(int boardNumber, int frameNumber)
        {
            if (frameNumber == 0)
            {
                CalculateTotalOfBoard(boardNumber, frameNumber);
            }
            else if (frameNumber > 0)
            {
                ruleBoard[boardNumber].frame[frameNumber].totalScore += ruleBoard[boardNumber].frame[frameNumber - 1].totalScore;
                CalculateTotalOfBoard(boardNumber, frameNumber);
            }
        }

        /// <summary>
        /// Applies bonuses and closes frames after a throw, depending on how the previous frame
        /// ended. A strike frame receives the next two throws and a spare frame receives the next
        /// one. A frame is made cumulative with CalculateFrame only once its own bonuses are known,
        /// so a strike or spare in the current frame waits for later throws. Frames 0 and 1 have
        /// their own branches because they have no frame two back.
        /// </summary>
        void CalculateFirstRecentFrame(int boardNumber, int frameNumber, int turnNumber, int fallenPins)
        {
            if (frameNumber > 1)
            {
                //IF FIRST FRAME IS STRIKE
                if (ruleBoard[boardNumber].frame[frameNumber - 1].turn[0].shotType == GameModel.ShotType.Strike)
                {
                    switch (turnNumber)
                    {
                        //IF FIRST THROW OF SECOND FRAME, ADD FALLEN PINS TO FIRST RECENT FRAME
                        case 0:
                            // Example: strike, strike, then 7. Frame 1 goes from 10 to 17,
                            // CalculateSecondRecentFrame lifts frame 0 from 20 to 27, and the
                            // board total becomes 27 + 17 + 7 = 51.
                            ruleBoard[boardNumber].frame[frameNumber - 1].totalScore += fallenPins;
                            CalculateSecondRecentFrame(boardNumber, frameNumber, fallenPins);
                            CalculateTotalOfBoard(boardNumber, frameNumber - 2);
                            break;

                        //IF SECOND THROW OF SECOND FRAME, ADD FALLEN PINS TO FIRST RECENT FRAME & CALU=CULATE FRAME IF NEXT FRAME IS NOT STRIKE
                        case 1:
                            //IF SECOND FRAME SECOND THROW IS STRIKE
                            if (ruleBoard[boardNumber].frame[frameNumber].turn[0].shotType == GameModel.ShotType.Strike)
                            {
                                // A strike on turn 0 followed by this turn only occurs in a
                                // three-slot frame. These pins are the previous strike's second
                                // bonus, which completes it.
                                ruleBoard[boardNumber].frame[frameNumber - 1].totalScore += fallenPins;
                                CalculateFrame(boardNumber, frameNumber - 1);
                            }

                            else
                            {
                                // In the usual case the previous strike receives its second bonus
                                // throw here and is then refreshed and made cumulative.
                                ruleBoard[boardNumber].frame[frameNumber - 1].totalScore += fallenPins;
                                CalculateTotalOfBoard(boardNumber, frameNumber - 1);
                                CalculateFrame(boardNumber, frameNumber - 1);
                            }

                            // The current frame is closed only when it is open: no strike on turn
                            // 0 and no spare on turn 1.
                            if (ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber - 1].shotType != GameModel.ShotType.Strike
                                && ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType != GameModel.ShotType.Spare)
                            {
                                CalculateFrame(boardNumber, frameNumber);
                            }
                            break;

                        //IF THIRD THROW OF SECOND FRAME, CALCULATE FRAME
                        case 2:
                            // The third throw ends a three-slot frame, so the frame is closed here
                            // and in the matching branches below.
                            CalculateFrame(boardNumber, frameNumber);
                            break;
                    }
                }
                //IF SECOND LAST FRAME IS SPARE
                //If SEECOND THROW THEN SET SCORE
                else if (ruleBoard[boardNumber].frame[frameNumber - 1].turn[1].shotType == GameModel.ShotType.Spare)
                {
                    switch (turnNumber)
                    {
                        case 0:
                            // The first throw after a spare is that spare's only bonus, so the
                            // previous frame is completed at once.
                            ruleBoard[boardNumber].frame[frameNumber - 1].totalScore += fallenPins;
                            CalculateTotalOfBoard(boardNumber, frameNumber - 1);
                            CalculateFrame(boardNumber, frameNumber - 1);
                            break;
                        // A two-slot frame (turn.Count - 1 == 1) closes after turn 1 unless that
                        // turn is a spare. A three-slot frame goes to the else branch and closes
                        // only when it had neither a strike nor a spare.
                        case 1:
                            //CHECK IF THIS IS LAST FRAME
                            if (ruleBoard[boardNumber].frame[frameNumber].turn.Count - 1 == turnNumber
                                && ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType != GameModel.ShotType.Spare)
                            {
                                CalculateFrame(boardNumber, frameNumber);
                            }

                            //CHECK IF THIS IS STRIKE
                            else
                            {
                                if (ruleBoard[boardNumber].frame[frameNumber].turn[0].shotType != GameModel.ShotType.Strike
                                    && ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType != GameModel.ShotType.Spare)
                                {
                                    CalculateFrame(boardNumber, frameNumber);
                                }
                            }
                            break;

                        case 2:
                            CalculateFrame(boardNumber, frameNumber);
                            break;
                    }
                }
                //IF SECOND LAST FRAME IS MISS
                else if (ruleBoard[boardNumber].frame[frameNumber - 1].turn[0].shotType != GameModel.ShotType.Strike
                    && ruleBoard[boardNumber].frame[frameNumber - 1].turn[1].shotType != GameModel.ShotType.Spare)
                {
                    switch (turnNumber)
                    {
                        case 0:
                            break;

                        case 1:
                            //CHECK IF THIS IS LAST FRAME
                            if (ruleBoard[boardNumber].frame[frameNumber].turn.Count - 1 == turnNumber
                                && ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType != GameModel.ShotType.Spare)
                            {
                                CalculateFrame(boardNumber, frameNumber);
                            }

                            //CHECK IF THIS IS STRIKE
                            else
                            {
                                if (ruleBoard[boardNumber].frame[frameNumber].turn[0].shotType != GameModel.ShotType.Strike
                                    && ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType != GameModel.ShotType.Spare)
                                {
                                    CalculateFrame(boardNumber, frameNumber);
                                }
                            }
                            break;
                        case 2:
                            CalculateFrame(boardNumber, frameNumber);
                            break;
                    }
                }
            }
            else if (frameNumber > 0)
            {
                //IF FIRST FRAME STRIKE
                if (ruleBoard[boardNumber].frame[frameNumber - 1].turn[0].shotType == GameModel.ShotType.Strike)
                {
                    // Frame 0 is a strike, and each throw of frame 1 is added to it. If frame 1
                    // opens with a strike, play moves on, and frame 0's second bonus arrives later
                    // through CalculateSecondRecentFrame.
                    ruleBoard[boardNumber].frame[frameNumber - 1].totalScore += fallenPins;
                    CalculateTotalOfBoard(boardNumber, frameNumber - 1);

                    switch (turnNumber)
                    {
                        case 0:
                            break;

                        //IF SECOND THROW IN SECOND FRAME SCORES, SET TOTAL BUT DO NOT CALCULATE THE FRAME
                        case 1:
                            // Frame 0 is complete after its two bonus throws. CalculateFrame on
                            // frame 0 only refreshes the board total.
                            CalculateFrame(boardNumber, frameNumber - 1);
                            if (ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType != GameModel.ShotType.Spare)
                            {
                                CalculateFrame(boardNumber, frameNumber);
                            }
                            break;
                    }
                }
                //IF FIRST FRAME SPARE
                else if (ruleBoard[boardNumber].frame[frameNumber - 1].turn[1].shotType == GameModel.ShotType.Spare)
                {
                    switch (turnNumber)
                    {
                        case 0:
                            ruleBoard[boardNumber].frame[frameNumber - 1].totalScore += fallenPins;
                            CalculateTotalOfBoard(boardNumber, frameNumber - 1);
                            CalculateFrame(boardNumber, frameNumber - 1);
                            break;

                        case 1:
                            if (ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType != GameModel.ShotType.Spare)
                            {
                                CalculateFrame(boardNumber, frameNumber);
                            }
                            break;
                    }
                }
                //IF FIRST FRAME IS MISS
                else if (ruleBoard[boardNumber].frame[frameNumber - 1].turn[1].shotType == GameModel.ShotType.NoStrike
                    || ruleBoard[boardNumber].frame[frameNumber - 1].turn[1].shotType == GameModel.ShotType.Miss)
                {
                    // An open frame 0 owes nothing, so frame 1 simply closes after a turn 1 that
                    // is not a spare.
                    if (turnNumber == 1 && ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType != GameModel.ShotType.Spare)
                    {
                        CalculateFrame(boardNumber, frameNumber);
                    }
                }
            }

            else
            {
                // Frame 0 has no earlier frame, so turn 1 only closes it when that turn is not a
                // spare.
                if (turnNumber == 1)
                {
                    if (ruleBoard[boardNumber].frame[frameNumber].turn[turnNumber].shotType != GameModel.ShotType.Spare)
                    {
                        CalculateFrame(boardNumber, frameNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the second bonus of a strike two frames back, which arises only when the frame
        /// between was also a strike. Frame 0 keeps its own total. A later frame also has its
        /// predecessor's total folded in.
        /// </summary>
        void CalculateSecondRecentFrame(int boardNumber, int frameNumber, int fallenPins)
        {
            if (ruleBoard[boardNumber].frame[frameNumber - 2].turn[0].shotType == GameModel.ShotType.Strike)
            {
                ruleBoard[boardNumber].frame[frameNumber - 2].totalScore += fallenPins;
                CalculateTotalOfBoard(boardNumber, frameNumber - 2);

                if (frameNumber > 2)
                {
                    CalculateFrame(boardNumber, frameNumber - 2);
                }
            }
        }

        /// <summary>
        /// Rebuilds the board total from one frame's total plus the totals of the frames after it,
        /// up to currentFrame. Example: currentFrame 5 and frameNumber 3 give frame 3 + frame 4 +
        /// frame 5. Only the last three frames are handled; an older frameNumber leaves the board
        /// total unchanged.
        /// </summary>
        void CalculateTotalOfBoard(int boardNumber, int frameNumber)
        {
            if (frameNumber == currentFrame)
            {
                ruleBoard[boardNumber].totalScore = ruleBoard[boardNumber].frame[frameNumber].totalScore;
            }

            else if (frameNumber == currentFrame - 1)
            {
                ruleBoard[boardNumber].totalScore
                    = ruleBoard[boardNumber].frame[frameNumber].totalScore
                    + ruleBoard[boardNumber].frame[frameNumber + 1].totalScore;
            }

            else if (frameNumber == currentFrame - 2)
            {
                ruleBoard[boardNumber].totalScore
                    = ruleBoard[boardNumber].frame[frameNumber].totalScore
                    + ruleBoard[boardNumber].frame[frameNumber + 1].totalScore
                    + ruleBoard[boardNumber].frame[frameNumber + 2].totalScore;
            }
        }

        /// <summary>
        /// Adds raw pins at once so the board shows them before bonuses settle.
        /// CalculateTotalOfBoard later overwrites this sum.
        /// </summary>
        void AddScoreToScoreboard(int boardNumber, int thisScore)
        {
            ruleBoard[boardNumber].totalScore += thisScore;
        }

        public int GetTotalScore(int boardNumber)
        {
            return ruleBoard[boardNumber].totalScore;
        }

        /// <summary>
        /// Destroys the whole GameObject carrying this component, not just the component.
        /// </summary>
        public void DeleteBoard()
        {
            Destroy(gameObject);
        }
    }
}
