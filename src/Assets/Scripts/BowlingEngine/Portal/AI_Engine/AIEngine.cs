/*
 * Builds the computer opponent's whole game before play. It chooses recorded frames from
 * categorized frame databases and writes them, one per frame, into
 * ArtificialIntelligenceController's aIRecordDatabase. After a short delay, Start picks one of two
 * paths based on the rule engine. The legacy path turns the bot strength's per-category counts
 * into a set of frame symbols and picks a database index for each symbol in advance. It then
 * scores up to maximumPermutation orderings of those symbols on AIRuleBoard and keeps the ordering
 * whose total lands nearest the bot's target. The modern path takes a ready symbol string from
 * AIAlgorithmModern and, for each symbol, picks the least-used frame whose first shot matches;
 * both paths finish by setting isAIReady.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.GameStateRecorder;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.AIEngine;

namespace Com.Quavovel.Bowling.AIEngine
{
    /// <summary>
    /// Singleton component. The per-category index lists below are filled once per build, then read
    /// from the start by every later pass over a symbol string, so their order must stay fixed
    /// between those passes.
    /// </summary>
    public class AIEngine : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake; if several instances exist, the one whose Awake ran last is stored.
        /// </summary>
        public static AIEngine instance;

        private GameStateRecorderController.FrameAttributes newFrame;
        /// <summary>
        /// Taken from ClassReferencesData at the start of either build path; botLevel indexes
        /// botData.botStrength and, together with gameTypeIndex, selects the target totalBotScore.
        /// </summary>
        private BotData botData;
        private int botLevel;
        /// <summary>
        /// Candidate orderings built by ShowPermutations, each ending in 'L' for the last frame,
        /// for example "X/98L" in a five-frame game.
        /// </summary>
        public List<string> framePermutationList;

        /// <summary>
        /// Database indices chosen in advance, one entry per occurrence of the symbol in
        /// stringInput. The k-th 'X' of any ordering uses strikeList[k], so every ordering is built
        /// from the same recorded frames and only their sequence differs.
        /// </summary>
        public List<int> strikeList;
        public List<int> spareList;
        public List<int> nineList;
        public List<int> eightList;
        public List<int> sixList;
        public List<int> lessThanFiveList;
        public List<int> lastFrameList;
        public List<int> nearestIndexList;

        /// <summary>
        /// Running count of symbols placed while filling stringInput, compared against gameLength -
        /// 1.
        /// </summary>
        private int totalSelectedFrame;
        private int offsetInTotal = 100;
        private int gameLength = 5;
        /// <summary>
        /// Read positions into the matching index lists. Each pass over a symbol string resets them
        /// first, so the pass consumes the lists from the start.
        /// </summary>
        private int counterStrike;
        private int counterSpare;
        private int counterNine;
        private int counterEight;
        private int counterSix;
        private int counterLessThanFive;
        private int counterLastFrame;

        /// <summary>
        /// Column of botStrength[...].gameType chosen from the frame count by GetGameTypeIndex.
        /// </summary>
        private int gameTypeIndex;
        private int difference;
        /// <summary>
        /// Distance of the best total so far from the target. It starts at
        /// IntigerConstant.Max_Score, so the first ordering scored is accepted unless its distance
        /// exceeds that constant.
        /// </summary>
        private int previousDifference;
        private int closestScore;
        /// <summary>
        /// Best ordering found so far; in the modern path it instead holds the concatenated shot
        /// types from AIAlgorithmModern.
        /// </summary>
        private string closestFrameCombination;
        /// <summary>
        /// Scratch buffer for building one ordering string; it is emptied after each ordering is
        /// stored.
        /// </summary>
        private string newPermutation = string.Empty;

        /// <summary>
        /// One symbol per frame except the last: 'X' strike, '/' spare, and '9', '8', '6', '*' for
        /// the score categories handled below.
        /// </summary>
        public string[] stringInput;
        /// <summary>
        /// Set to true once every slot of aIRecordDatabase has been written; ClearData does not
        /// reset it.
        /// </summary>
        public bool isAIReady;

        /// <summary>
        /// Upper bound on how many orderings are kept. It is a float compared against the integer
        /// list count.
        /// </summary>
        public float maximumPermutation;

        /// <summary>
        /// Candidate pools for the modern path, keyed by the wanted first-shot pin count; one pool
        /// can mix entries from several databases.
        /// </summary>
        public List<FirstShot> FirstShot_10;
        public List<FirstShot> FirstShot_9;
        public List<FirstShot> FirstShot_8;
        public List<FirstShot> FirstShot_7;
        public List<FirstShot> FirstShot_6;
        public List<FirstShot> FirstShot_LessThan_5;

        /// <summary>
        /// One candidate frame: its database, the parallel stats list, the index into both, and a
        /// copy of that stats entry's usedCounter taken when the candidate was collected.
        /// </summary>
        [System.Serializable]
        public class FirstShot
        {
            public AIEngineDatabase.FrameStatsList selectedFrameStatsList;
            public AIEngineDatabase.FrameDatabase selectedFrameDatabase;
            public int selectedIndex;
            public int usedCounter;
        }

        /// <summary>
        /// Empties all selection lists and pools and zeroes the counters before a new build.
        /// previousDifference goes back to the maximum so the search for the closest total starts
        /// over. The modern path relies on counterSpare being zeroed here, because
        /// PickFramesAndCreateAI_Modern does not reset it.
        /// </summary>
        private void ClearData()
        {
            strikeList.Clear();
            spareList.Clear();
            nineList.Clear();
            eightList.Clear();
            sixList.Clear();
            lessThanFiveList.Clear();
            lastFrameList.Clear();
            framePermutationList.Clear();
            FirstShot_10.Clear();
            FirstShot_9.Clear();
            FirstShot_8.Clear();
            FirstShot_7.Clear();
            FirstShot_6.Clear();
            FirstShot_LessThan_5.Clear();
            totalSelectedFrame = 0;
            difference = 0;
            gameLength = 0;
            totalSelectedFrame = 0;
            counterStrike = 0;
            counterSpare = 0;
            counterNine = 0;
            counterEight = 0;
            counterLastFrame = 0;
            previousDifference = IntigerConstant.Max_Score;
        }

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Chooses the legacy or modern build from the rule engine set in
        /// ballStateZoneData.gameSystem. Either build runs from a coroutine after a 0.1-second
        /// wait, not inside Start itself.
        /// </summary>
        void Start()
        {
            if (ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Legacy)
                StartCoroutine(WaitAndInitializeBot_Legacy());
            else
                StartCoroutine(WaitAndInitializeBot_Modern());
        }

        private IEnumerator WaitAndInitializeBot_Modern()
        {
            // The build runs only after this wait has passed, in a later frame.
            yield return new WaitForSeconds(0.1f);
            InitializeBot_Modern();
        }

        private IEnumerator WaitAndInitializeBot_Legacy()
        {
            yield return new WaitForSeconds(0.1f);
            InitializeBot();
        }

        /// <summary>
        /// Maps an average score to a bot strength index. The score is rounded down to a multiple
        /// of scoreBaseFactor, clamped between the first and last strengths' targets for this game
        /// type, and then matched exactly. Example with factor 10 and targets 100, 110, ..., 200:
        /// 137 becomes 130 and returns index 3, while 90 clamps to 100 and returns 0. If no target
        /// equals the rounded value, the result is 0. A scoreBaseFactor of 0 would throw on the
        /// integer division.
        /// </summary>
        private int GetBotLevel(int thisGameLength, int thisAverageScore)
        {
            Debug.Log("thisAverageScore " + thisAverageScore);
            int averageScore = (thisAverageScore / botData.scoreBaseFactor) * botData.scoreBaseFactor;
            Debug.Log("averageScore " + averageScore);
            // This local hides the field of the same name; InitializeBot sets the field
            // separately.
            int gameTypeIndex = GetGameTypeIndex(thisGameLength);
            if (averageScore <= botData.botStrength[0].gameType[gameTypeIndex].totalBotScore)
                averageScore = botData.botStrength[0].gameType[gameTypeIndex].totalBotScore;
            else if (averageScore >= botData.botStrength[botData.botStrength.Count - 1].gameType[gameTypeIndex].totalBotScore)
                averageScore = botData.botStrength[botData.botStrength.Count - 1].gameType[gameTypeIndex].totalBotScore;

            for (int i = 0; i < botData.botStrength.Count; i++)
            {
                if (botData.botStrength[i].gameType[gameTypeIndex].totalBotScore == averageScore)
                {
                    Debug.Log("Total Score found " + botData.botStrength[i].gameType[gameTypeIndex].totalBotScore);
                    return i;
                }
            }
            Debug.Log("No Average Score found for " + thisAverageScore);
            return 0;
        }

        /// <summary>
        /// Maps the frame count to a gameType column: 3→0, 5→1, 7→2, 10→3. Any other length falls
        /// back to 0, the same column as a three-frame game.
        /// </summary>
        private int GetGameTypeIndex(int thisGameLength)
        {
            if (thisGameLength == 3) return 0;
            else if (thisGameLength == 5) return 1;
            else if (thisGameLength == 7) return 2;
            else if (thisGameLength == 10) return 3;
            else return 0;
        }

        /// <summary>
        /// Legacy build. It reads the arena's frame count and derives the bot level from
        /// AIAlgorithm's target score. It then fills stringInput category by category in a fixed
        /// order: strike, spare, 9, 8, 6, under-5. Each slot gets a database index from
        /// CheckUseOfFrame, which is registered through LoadParticularFrame. Example: gameLength 5
        /// with 2 strikes and 3 spares in the strength entry gives X, X, /, /, and every later
        /// category adds nothing.
        /// </summary>
        private void InitializeBot()
        {
            botData = ClassReferencesData.instance.botData;
            ClearData();

            int arenaId = ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaId;
            gameLength = ClassReferencesData.instance.arenaData.arenaField[arenaId].noOfFrame;
            gameTypeIndex = GetGameTypeIndex(gameLength);
            // The length leaves out the last frame, which gets its own index in lastFrameList and
            // the 'L' symbol appended to every ordering.
            stringInput = new string[gameLength - 1];
            int inputCounter = 0;
            botLevel = GetBotLevel(gameLength, AIAlgorithm.instance.GetTargetScore_BallStatsAlgo());
            if (botLevel < 0)
                botLevel = 0;

            Debug.Log("BOT Strength Database " + botLevel);
            previousDifference = IntigerConstant.Max_Score;
            // Holds the database index returned for the current slot; the same value goes both
            // into the category list and into LoadParticularFrame.
            int randomness;

            for (int i = 0; i < botData.botStrength[botLevel].gameType[gameTypeIndex].numberOfStrike; i++)
            {
                // Recomputed from the list counts on every iteration. Once earlier categories have
                // filled gameLength - 1 slots, the remaining iterations add nothing.
                totalSelectedFrame = strikeList.Count;
                if (totalSelectedFrame < gameLength - 1)
                {
                    randomness = AIEngineDataController.instance.CheckUseOfFrame(AIEngineDatabaseReferences.instance.frameList_Score_10_Strike_CounterList);
                    AIEngineDatabaseReferences.instance.LoadParticularFrame(AIEngineDatabaseReferences.instance.frameList_Score_10_Strike_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_10_Strike, AIEngineDatabaseReferences.instance.File_Frame_Strike_Counter, randomness);
                    strikeList.Add(randomness);
                    stringInput[inputCounter++] = 'X'.ToString();
                }
            }
            for (int i = 0; i < botData.botStrength[botLevel].gameType[gameTypeIndex].numberOfSpare; i++)
            {
                // The sum covers all earlier categories, so the cap applies to the combined total,
                // not to each category alone.
                totalSelectedFrame = strikeList.Count + spareList.Count;
                if (totalSelectedFrame < gameLength - 1)
                {
                    randomness = AIEngineDataController.instance.CheckUseOfFrame(AIEngineDatabaseReferences.instance.frameList_Score_10_Spare_CounterList);
                    spareList.Add(randomness);
                    stringInput[inputCounter++] = '/'.ToString();
                    AIEngineDatabaseReferences.instance.LoadParticularFrame(AIEngineDatabaseReferences.instance.frameList_Score_10_Spare_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_10_Spare, AIEngineDatabaseReferences.instance.File_Frame_Spare_Counter, randomness);
                }

            }
            for (int i = 0; i < botData.botStrength[botLevel].gameType[gameTypeIndex].numberOfNine; i++)
            {
                totalSelectedFrame = strikeList.Count + spareList.Count + nineList.Count;
                if (totalSelectedFrame < gameLength - 1)
                {
                    randomness = AIEngineDataController.instance.CheckUseOfFrame(AIEngineDatabaseReferences.instance.frameList_Score_9_CounterList);
                    nineList.Add(randomness);
                    stringInput[inputCounter++] = '9'.ToString();
                    AIEngineDatabaseReferences.instance.LoadParticularFrame(AIEngineDatabaseReferences.instance.frameList_Score_9_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_9, AIEngineDatabaseReferences.instance.File_Frame_9_Counter, randomness);
                }
            }
            for (int i = 0; i < botData.botStrength[botLevel].gameType[gameTypeIndex].numberOfEight; i++)
            {
                totalSelectedFrame = strikeList.Count + spareList.Count + nineList.Count + eightList.Count;
                if (totalSelectedFrame < gameLength - 1)
                {
                    randomness = AIEngineDataController.instance.CheckUseOfFrame(AIEngineDatabaseReferences.instance.frameList_Score_8_CounterList);
                    eightList.Add(randomness);
                    stringInput[inputCounter++] = '8'.ToString();
                    AIEngineDatabaseReferences.instance.LoadParticularFrame(AIEngineDatabaseReferences.instance.frameList_Score_8_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_8, AIEngineDatabaseReferences.instance.File_Frame_8_Counter, randomness);
                }
            }
            for (int i = 0; i < botData.botStrength[botLevel].gameType[gameTypeIndex].numberOfSix; i++)
            {
                totalSelectedFrame = strikeList.Count + spareList.Count + nineList.Count + eightList.Count + sixList.Count;
                if (totalSelectedFrame < gameLength - 1)
                {
                    randomness = AIEngineDataController.instance.CheckUseOfFrame(AIEngineDatabaseReferences.instance.frameList_Score_6_CounterList);
                    sixList.Add(randomness);
                    stringInput[inputCounter++] = '6'.ToString();
                    AIEngineDatabaseReferences.instance.LoadParticularFrame(AIEngineDatabaseReferences.instance.frameList_Score_6_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_6, AIEngineDatabaseReferences.instance.File_Frame_6_Counter, randomness);
                }
            }
            for (int i = 0; i < botData.botStrength[botLevel].gameType[gameTypeIndex].numberOfLessThanFive; i++)
            {
                totalSelectedFrame = strikeList.Count + spareList.Count + nineList.Count + eightList.Count + sixList.Count + lessThanFiveList.Count;
                if (totalSelectedFrame < gameLength - 1)
                {
                    randomness = AIEngineDataController.instance.CheckUseOfFrame(AIEngineDatabaseReferences.instance.frameList_Score_Less_5_CounterList);
                    lessThanFiveList.Add(randomness);
                    stringInput[inputCounter++] = '*'.ToString();
                    AIEngineDatabaseReferences.instance.LoadParticularFrame(AIEngineDatabaseReferences.instance.frameList_Score_Less_5_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_Less_5, AIEngineDatabaseReferences.instance.File_Frame_Less_5_Counter, randomness);
                }
            }
            // Exactly one last-frame index is drawn, whatever the counts above.
            randomness = AIEngineDataController.instance.CheckUseOfFrame(AIEngineDatabaseReferences.instance.frameList_LastFrame_CounterList);
            lastFrameList.Add(randomness);
            AIEngineDatabaseReferences.instance.LoadParticularFrame(AIEngineDatabaseReferences.instance.frameList_LastFrame_CounterList, AIEngineDatabaseReferences.instance.frameList_LastFrame, AIEngineDatabaseReferences.instance.File_Frame_Last_Counter, randomness);

            Debug.Log("ShowPermutations");
            // Orderings are produced synchronously here; WaitAndSubmitScores then scores them over
            // later frames.
            ShowPermutations(stringInput, stringInput.Length);
            StartCoroutine(WaitAndSubmitScores());
        }

        /// <summary>
        /// Modern build. It concatenates AIAlgorithmModern's shot types into one symbol string and
        /// builds the frames from it directly, with no ordering search; the 0 passed as the total
        /// is only logged.
        /// </summary>
        private void InitializeBot_Modern()
        {
            botData = ClassReferencesData.instance.botData;
            ClearData();

            for (int i = 0; i < AIAlgorithmModern.instance.shotTypeList.Count; i++)
            {
                closestFrameCombination += AIAlgorithmModern.instance.shotTypeList[i];
            }
            PickFramesAndCreateAI_Modern(closestFrameCombination, 0);
        }

        /// <summary>
        /// Starts after the current frame ends, then scores one ordering per rendered frame, so a
        /// large maximumPermutation spreads the work over many frames. After the last ordering, the
        /// closest combination is written into the record database.
        /// </summary>
        private IEnumerator WaitAndSubmitScores()
        {
            yield return new WaitForEndOfFrame();

            for (int i = 0; i < framePermutationList.Count; i++)
            {
                SubmitScoreAndCheckForNearest(framePermutationList[i]);
                yield return new WaitForEndOfFrame();
            }
            PickFramesAndCreateAI(closestFrameCombination, closestScore);
        }

        /// <summary>
        /// Plays one ordering on AIRuleBoard at index 0 using the frames chosen in advance, then
        /// keeps the ordering if its total is closest to the target so far. The counters restart at
        /// 0, so the k-th occurrence of a symbol maps to entry k of its list; for example, "X9XL"
        /// uses strikeList[0], nineList[0], strikeList[1] and lastFrameList[0].
        /// </summary>
        private void SubmitScoreAndCheckForNearest(string frameCombination)
        {
            counterStrike = 0;
            counterSpare = 0;
            counterNine = 0;
            counterEight = 0;
            counterLastFrame = 0;
            counterSix = 0;
            counterLessThanFive = 0;

            for (int i = 0; i < frameCombination.Length; i++)
            {
                if (frameCombination[i] == 'X')
                {
                    // A strike submits only its first turn. Every other category submits two
                    // turns, and the last frame submits three.
                    AIRuleBoard.instance.SubmitScore(0, AIRuleBoard.instance.boardFrame, 0, AIEngineDataController.instance.UseFrame(AIEngineDatabaseReferences.instance.frameList_Score_10_Strike, strikeList[counterStrike]).turn[0].fallenPins);
                    counterStrike++;
                }
                else if (frameCombination[i] == '/')
                {
                    AIRuleBoard.instance.SubmitScore(0, AIRuleBoard.instance.boardFrame, 0, AIEngineDataController.instance.UseFrame(AIEngineDatabaseReferences.instance.frameList_Score_10_Spare, spareList[counterSpare]).turn[0].fallenPins);
                    AIRuleBoard.instance.SubmitScore(0, AIRuleBoard.instance.boardFrame, 1, AIEngineDataController.instance.UseFrame(AIEngineDatabaseReferences.instance.frameList_Score_10_Spare, spareList[counterSpare]).turn[1].fallenPins);
                    counterSpare++;
                }
                else if (frameCombination[i] == '9')
                {
                    AIRuleBoard.instance.SubmitScore(0, AIRuleBoard.instance.boardFrame, 0, AIEngineDataController.instance.UseFrame(AIEngineDatabaseReferences.instance.frameList_Score_9, nineList[counterNine]).turn[0].fallenPins);
                    AIRuleBoard.instance.SubmitScore(0, AIRuleBoard.instance.boardFrame, 1, AIEngineDataController.instance.UseFrame(AIEngineDatabaseReferences.instance.frameList_Score_9, nineList[counterNine]).turn[1].fallenPins);
                    counterNine++;
                }
                else if (frameCombination[i] == '8')
                {
                    AIRuleBoard.instance.SubmitScore(0, AIRuleBoard.instance.boardFrame, 0, AIEngineDataController.instance.UseFrame(AIEngineDatabaseReferences.instance.frameList_Score_8, eightList[counterEight]).turn[0].fallenPins);
                    AIRuleBoard.instance.SubmitScore(0, AIRuleBoard.instance.boardFrame, 1, AIEngineDataController.instance.UseFrame(AIEngineDatabaseReferences.instance.frameList_Score_8, eightList[counterEight]).turn[1].fallenPins);
                    counterEight++;
                }
                else if (frameCombination[i] == '6')
                {
                    AIRuleBoard.instance.SubmitScore(0, AIRuleBoard.instance.boardFrame, 0, AIEngineDataController.instance.UseFrame(AIEngineDatabaseReferences.instance.frameList_Score_6, sixList[counterSix]).turn[0].fallenPins);
                    AIRuleBoard.instance.SubmitScore(0, AIRuleBoard.instance.boardFrame, 1, AIEngineDataController.instance.UseFrame(AIEngineDatabaseReferences.instance.frameList_Score_6, sixList[counterSix]).turn[1].fallenPins);
                    counterSix++;
                }
                else if (frameCombination[i] == '*')
                {
                    AIRuleBoard.instance.SubmitScore(0, AIRuleBoard.instance.boardFrame, 0, AIEngineDataController.instance.UseFrame(AIEngineDatabaseReferences.instance.frameList_Score_Less_5, lessThanFiveList[counterLessThanFive]).turn[0].fallenPins);
                    AIRuleBoard.instance.SubmitScore(0, AIRuleBoard.instance.boardFrame, 1, AIEngineDataController.instance.UseFrame(AIEngineDatabaseReferences.instance.frameList_Score_Less_5, lessThanFiveList[counterLessThanFive]).turn[1].fallenPins);
                    counterLessThanFive++;
                }
                else if (frameCombination[i] == 'L')
                {
                    AIRuleBoard.instance.SubmitScore(0, AIRuleBoard.instance.boardFrame, 0, AIEngineDataController.instance.UseFrame(AIEngineDatabaseReferences.instance.frameList_LastFrame, lastFrameList[counterLastFrame]).turn[0].fallenPins);
                    AIRuleBoard.instance.SubmitScore(0, AIRuleBoard.instance.boardFrame, 1, AIEngineDataController.instance.UseFrame(AIEngineDatabaseReferences.instance.frameList_LastFrame, lastFrameList[counterLastFrame]).turn[1].fallenPins);
                    AIRuleBoard.instance.SubmitScore(0, AIRuleBoard.instance.boardFrame, 2, AIEngineDataController.instance.UseFrame(AIEngineDatabaseReferences.instance.frameList_LastFrame, lastFrameList[counterLastFrame]).turn[2].fallenPins);
                    counterLastFrame++;
                }
            }
            // The total is read before the board at index 0 is reset for the next ordering.
            CheckForBestValue(frameCombination, AIRuleBoard.instance.GetTotalScore(0));
            AIRuleBoard.instance.ResetBoard(0);
        }

        /// <summary>
        /// Writes the chosen ordering into aIRecordDatabase.frame. Slot i takes the frame for
        /// symbol i from the matching list, consuming entries in the same order the scoring pass
        /// did. A symbol outside the handled set leaves selectedFrame at the previous slot's value.
        /// The frame array needs at least as many slots as the string has characters.
        /// </summary>
        private void PickFramesAndCreateAI(string frameCombination, int totalScore)
        {
            Debug.Log("frameCombination " + frameCombination);
            counterStrike = 0;
            counterSpare = 0;
            counterNine = 0;
            counterEight = 0;
            counterLastFrame = 0;
            counterSix = 0;
            counterLessThanFive = 0;

            GameStateRecorderController.FrameAttributes selectedFrame = new GameStateRecorderController.FrameAttributes();

            for (int i = 0; i < frameCombination.Length; i++)
            {
                if (frameCombination[i] == 'X')
                {
                    selectedFrame = AIEngineDataController.instance.PickFrame(AIEngineDatabaseReferences.instance.frameList_Score_10_Strike, strikeList[counterStrike]);
                    counterStrike++;
                }
                else if (frameCombination[i] == '/')
                {
                    selectedFrame = AIEngineDataController.instance.PickFrame(AIEngineDatabaseReferences.instance.frameList_Score_10_Spare, spareList[counterSpare]);
                    counterSpare++;
                }
                else if (frameCombination[i] == '9')
                {
                    selectedFrame = AIEngineDataController.instance.PickFrame(AIEngineDatabaseReferences.instance.frameList_Score_9, nineList[counterNine]);
                    counterNine++;
                }
                else if (frameCombination[i] == '8')
                {
                    selectedFrame = AIEngineDataController.instance.PickFrame(AIEngineDatabaseReferences.instance.frameList_Score_8, eightList[counterEight]);
                    counterEight++;
                }
                else if (frameCombination[i] == '6')
                {
                    selectedFrame = AIEngineDataController.instance.PickFrame(AIEngineDatabaseReferences.instance.frameList_Score_6, sixList[counterSix]);
                    counterSix++;
                }
                else if (frameCombination[i] == '*')
                {
                    selectedFrame = AIEngineDataController.instance.PickFrame(AIEngineDatabaseReferences.instance.frameList_Score_Less_5, lessThanFiveList[counterLessThanFive]);
                    counterLessThanFive++;
                }
                else if (frameCombination[i] == 'L')
                {
                    selectedFrame = AIEngineDataController.instance.PickFrame(AIEngineDatabaseReferences.instance.frameList_LastFrame, lastFrameList[counterLastFrame]);
                    counterLastFrame++;
                }
                // Slots are filled in string order, so the last character, normally 'L', lands in
                // the final slot.
                ArtificialIntelligenceController.instance.aIRecordDatabase.frame[i] = selectedFrame;
            }
            // totalScore is used only in this log line.
            Debug.LogError(frameCombination + " ==>> " + totalScore);
            // Set only after the loop, so a reader of isAIReady sees every slot written.
            isAIReady = true;
        }


        /// <summary>
        /// Keeps the ordering whose total is nearest the current bot level's totalBotScore.
        /// Example: with target 150 and a best of 147 (distance 3), a total of 153 also has
        /// distance 3 and replaces it because the test is &lt;=, so among ties the last ordering
        /// scored wins.
        /// </summary>
        private void CheckForBestValue(string frameCombination, int thisValue)
        {
            difference = System.Math.Abs(botData.botStrength[botLevel].gameType[gameTypeIndex].totalBotScore - thisValue);
            if (difference <= previousDifference)
            {
                previousDifference = difference;
                closestScore = thisValue;
                closestFrameCombination = frameCombination;
            }
        }

        /// <summary>
        /// Turns each ordering produced by PermuteUtils.Permute into a string, appends 'L' for the
        /// last frame and stores it, stopping once maximumPermutation strings are kept. Example:
        /// input X, /, 9, 8 yields strings such as "X/98L" and "98X/L". count is passed straight
        /// through to Permute.
        /// </summary>
        private void ShowPermutations<T>(IEnumerable<T> input, int count)
        {
            foreach (IEnumerable<T> permutation in PermuteUtils.Permute(input, count))
            {
                foreach (var i in permutation)
                {
                    newPermutation += i;
                }
                newPermutation += 'L';
                framePermutationList.Add(newPermutation);
                newPermutation = string.Empty;
                // The check comes after the add, so one ordering is stored whenever Permute yields
                // any, even if maximumPermutation is 0 or less.
                if (framePermutationList.Count >= maximumPermutation)
                    break;
            }
        }

        /// <summary>
        /// Walks from the last element down to index 1, swapping each element with a randomly
        /// chosen position. UnityEngine.Random.Range with int arguments excludes the upper bound,
        /// so r is always below i.
        /// </summary>
        void ShuffleArray<T>(T[] arr)
        {
            for (int i = arr.Length - 1; i > 0; i--)
            {
                var r = UnityEngine.Random.Range(0, i);
                var tmp = arr[i];
                arr[i] = arr[r];
                arr[r] = tmp;
            }
        }


        /// <summary>
        /// Adds candidates from one database to currentList. Above 5 pins, a frame qualifies only
        /// when its first shot equals the requested count; at 5 or below, any first shot from 1 up
        /// to the count qualifies. Frames marked blank and frames with a zero first shot are
        /// skipped in both branches. The stats list and the frame list are read with the same
        /// index, so they must be parallel and the stats list at least as long.
        /// </summary>
        private void SearchAndMakeListForShot(int fallenPinOnFirstShot, List<FirstShot> currentList, AIEngineDatabase.FrameStatsList thisFrameStatsList, AIEngineDatabase.FrameDatabase thisFrameDatabase)
        {
            if (fallenPinOnFirstShot > 5)
            {
                for (int i = 0; i < thisFrameDatabase.framesList.Count; i++)
                {
                    if ((thisFrameStatsList.frameStatsList[i].isBlank == false) && (thisFrameDatabase.framesList[i].frames.turn[0].fallenPins != 0) && (thisFrameDatabase.framesList[i].frames.turn[0].fallenPins == fallenPinOnFirstShot))
                    {
                        FirstShot newFirstShot = new FirstShot();
                        newFirstShot.selectedFrameStatsList = thisFrameStatsList;
                        newFirstShot.selectedFrameDatabase = thisFrameDatabase;
                        newFirstShot.selectedIndex = i;
                        newFirstShot.usedCounter = thisFrameStatsList.frameStatsList[i].usedCounter;
                        currentList.Add(newFirstShot);
                    }
                }
            }
            else
            {
                for (int i = 0; i < thisFrameDatabase.framesList.Count; i++)
                {
                    if ((thisFrameStatsList.frameStatsList[i].isBlank == false) && (thisFrameDatabase.framesList[i].frames.turn[0].fallenPins != 0) && (thisFrameDatabase.framesList[i].frames.turn[0].fallenPins <= fallenPinOnFirstShot))
                    {
                        FirstShot newFirstShot = new FirstShot();
                        newFirstShot.selectedFrameStatsList = thisFrameStatsList;
                        newFirstShot.selectedFrameDatabase = thisFrameDatabase;
                        newFirstShot.selectedIndex = i;
                        newFirstShot.usedCounter = thisFrameStatsList.frameStatsList[i].usedCounter;
                        currentList.Add(newFirstShot);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the least-used candidate and bumps its use count both in the pool entry and in
        /// the shared stats list, so later picks in the same build see the use. Because the test is
        /// &lt;=, the last of several equally low entries wins: counters 2, 1, 1 pick index 2. The
        /// list must not be empty; every caller checks Count first.
        /// </summary>
        private FirstShot PickBestFrameFromShotsList(List<FirstShot> thisList)
        {
            int pickedFrame = 0;
            int minimumCount = thisList[0].usedCounter;
            for (int i = 0; i < thisList.Count; i++)
            {
                if (thisList[i].usedCounter <= minimumCount)
                {
                    pickedFrame = i;
                    minimumCount = thisList[i].usedCounter;
                }
            }
            FirstShot pickedFrameStats = thisList[pickedFrame];
            thisList[pickedFrame].usedCounter += 1;
            thisList[pickedFrame].selectedFrameStatsList.frameStatsList[pickedFrameStats.selectedIndex].usedCounter += 1;
            return pickedFrameStats;
        }

        /// <summary>
        /// Builds pools only for symbols present in the string, then fills each aIRecordDatabase
        /// slot in order. A wanted first shot can come from frames of higher categories whose first
        /// ball matches: an 8 from 8, 9 or spare frames, a 6 from 6, 8, 9 or spare frames. When a
        /// pool is empty, the symbol falls back to a CheckUseOfFrame index in one category
        /// database.
        /// </summary>
        private void PickFramesAndCreateAI_Modern(string frameCombination, int totalScore)
        {
            //Make the list for First Shot
            if (frameCombination.Contains('X'.ToString()))
            {
                // The strike pool draws only on the strike database, asking for a first shot of
                // exactly 10.
                SearchAndMakeListForShot(10, FirstShot_10, AIEngineDatabaseReferences.instance.frameList_Score_10_Strike_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_10_Strike);
            }
            if (frameCombination.Contains('9'.ToString()))
            {
                // Nine-pin first shots come from 9-score frames and from spares opened with 9.
                SearchAndMakeListForShot(9, FirstShot_9, AIEngineDatabaseReferences.instance.frameList_Score_9_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_9);
                SearchAndMakeListForShot(9, FirstShot_9, AIEngineDatabaseReferences.instance.frameList_Score_10_Spare_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_10_Spare);
            }
            if (frameCombination.Contains('8'.ToString()))
            {
                SearchAndMakeListForShot(8, FirstShot_8, AIEngineDatabaseReferences.instance.frameList_Score_8_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_8);
                SearchAndMakeListForShot(8, FirstShot_8, AIEngineDatabaseReferences.instance.frameList_Score_9_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_9);
                SearchAndMakeListForShot(8, FirstShot_8, AIEngineDatabaseReferences.instance.frameList_Score_10_Spare_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_10_Spare);
            }
            // No 7-score database is searched; first shots of 7 are found inside the 8, 9 and
            // spare databases.
            if (frameCombination.Contains('7'.ToString()))
            {
                SearchAndMakeListForShot(7, FirstShot_7, AIEngineDatabaseReferences.instance.frameList_Score_8_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_8);
                SearchAndMakeListForShot(7, FirstShot_7, AIEngineDatabaseReferences.instance.frameList_Score_9_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_9);
                SearchAndMakeListForShot(7, FirstShot_7, AIEngineDatabaseReferences.instance.frameList_Score_10_Spare_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_10_Spare);
            }
            if (frameCombination.Contains('6'.ToString()))
            {
                SearchAndMakeListForShot(6, FirstShot_6, AIEngineDatabaseReferences.instance.frameList_Score_6_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_6);
                SearchAndMakeListForShot(6, FirstShot_6, AIEngineDatabaseReferences.instance.frameList_Score_8_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_8);
                SearchAndMakeListForShot(6, FirstShot_6, AIEngineDatabaseReferences.instance.frameList_Score_9_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_9);
                SearchAndMakeListForShot(6, FirstShot_6, AIEngineDatabaseReferences.instance.frameList_Score_10_Spare_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_10_Spare);
            }

            if (frameCombination.Contains('*'.ToString()))
            {
                // Passing 5 takes the at-or-below branch, so this pool holds first shots of 1 to 5
                // pins from every listed database.
                SearchAndMakeListForShot(5, FirstShot_LessThan_5, AIEngineDatabaseReferences.instance.frameList_Score_Less_5_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_Less_5);
                SearchAndMakeListForShot(5, FirstShot_LessThan_5, AIEngineDatabaseReferences.instance.frameList_Score_6_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_6);
                SearchAndMakeListForShot(5, FirstShot_LessThan_5, AIEngineDatabaseReferences.instance.frameList_Score_8_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_8);
                SearchAndMakeListForShot(5, FirstShot_LessThan_5, AIEngineDatabaseReferences.instance.frameList_Score_9_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_9);
                SearchAndMakeListForShot(5, FirstShot_LessThan_5, AIEngineDatabaseReferences.instance.frameList_Score_10_Spare_CounterList, AIEngineDatabaseReferences.instance.frameList_Score_10_Spare);
            }

            // Stays at the previous slot's frame whenever no branch below assigns it.
            GameStateRecorderController.FrameAttributes selectedFrame = new GameStateRecorderController.FrameAttributes();

            for (int i = 0; i < frameCombination.Length; i++)
            {
                if (frameCombination[i] == 'X')
                {
                    if (FirstShot_10.Count > 0)
                    {
                        // Choosing the least-used entry spreads repeated symbols across different
                        // recorded frames instead of reusing one.
                        FirstShot selectedFirstShot = PickBestFrameFromShotsList(FirstShot_10);
                        selectedFrame = AIEngineDataController.instance.PickFrame(selectedFirstShot.selectedFrameDatabase, selectedFirstShot.selectedIndex);
                    }
                    else
                    {
                        int randomness = AIEngineDataController.instance.CheckUseOfFrame(AIEngineDatabaseReferences.instance.frameList_Score_10_Strike_CounterList);
                        selectedFrame = AIEngineDataController.instance.PickFrame(AIEngineDatabaseReferences.instance.frameList_Score_10_Strike, randomness);
                    }
                }
                else if (frameCombination[i] == '9')
                {
                    if (FirstShot_9.Count > 0)
                    {
                        FirstShot selectedFirstShot = PickBestFrameFromShotsList(FirstShot_9);
                        selectedFrame = AIEngineDataController.instance.PickFrame(selectedFirstShot.selectedFrameDatabase, selectedFirstShot.selectedIndex);
                    }
                    else
                    {
                        int randomness = AIEngineDataController.instance.CheckUseOfFrame(AIEngineDatabaseReferences.instance.frameList_Score_9_CounterList);
                        selectedFrame = AIEngineDataController.instance.PickFrame(AIEngineDatabaseReferences.instance.frameList_Score_9, randomness);
                    }
                }
                else if (frameCombination[i] == '8')
                {
                    if (FirstShot_8.Count > 0)
                    {
                        FirstShot selectedFirstShot = PickBestFrameFromShotsList(FirstShot_8);
                        selectedFrame = AIEngineDataController.instance.PickFrame(selectedFirstShot.selectedFrameDatabase, selectedFirstShot.selectedIndex);
                    }
                    else
                    {
                        int randomness = AIEngineDataController.instance.CheckUseOfFrame(AIEngineDatabaseReferences.instance.frameList_Score_8_CounterList);
                        selectedFrame = AIEngineDataController.instance.PickFrame(AIEngineDatabaseReferences.instance.frameList_Score_8, randomness);
                    }
                }
                else if (frameCombination[i] == '7')
                {
                    if (FirstShot_7.Count > 0)
                    {
                        FirstShot selectedFirstShot = PickBestFrameFromShotsList(FirstShot_7);
                        selectedFrame = AIEngineDataController.instance.PickFrame(selectedFirstShot.selectedFrameDatabase, selectedFirstShot.selectedIndex);
                    }
                    else
                    {
                        // The fallback for 7 draws from the 8-score database and its stats list.
                        int randomness = AIEngineDataController.instance.CheckUseOfFrame(AIEngineDatabaseReferences.instance.frameList_Score_8_CounterList);
                        selectedFrame = AIEngineDataController.instance.PickFrame(AIEngineDatabaseReferences.instance.frameList_Score_8, randomness);
                    }
                }
                else if (frameCombination[i] == '6')
                {
                    if (FirstShot_6.Count > 0)
                    {
                        FirstShot selectedFirstShot = PickBestFrameFromShotsList(FirstShot_6);
                        selectedFrame = AIEngineDataController.instance.PickFrame(selectedFirstShot.selectedFrameDatabase, selectedFirstShot.selectedIndex);
                    }
                    else
                    {
                        int randomness = AIEngineDataController.instance.CheckUseOfFrame(AIEngineDatabaseReferences.instance.frameList_Score_6_CounterList);
                        selectedFrame = AIEngineDataController.instance.PickFrame(AIEngineDatabaseReferences.instance.frameList_Score_6, randomness);
                    }
                }
                else if (frameCombination[i] == '*')
                {
                    if (FirstShot_LessThan_5.Count > 0)
                    {
                        FirstShot selectedFirstShot = PickBestFrameFromShotsList(FirstShot_LessThan_5);
                        selectedFrame = AIEngineDataController.instance.PickFrame(selectedFirstShot.selectedFrameDatabase, selectedFirstShot.selectedIndex);
                    }
                    else
                    {
                        int randomness = AIEngineDataController.instance.CheckUseOfFrame(AIEngineDatabaseReferences.instance.frameList_Score_Less_5_CounterList);
                        selectedFrame = AIEngineDataController.instance.PickFrame(AIEngineDatabaseReferences.instance.frameList_Score_Less_5, randomness);
                    }
                }
                else
                {
                    // Any symbol not handled above, including '/' and 'L', takes the next
                    // spareList entry at counterSpare. This method never resets counterSpare;
                    // ClearData sets it to 0.
                    selectedFrame = AIEngineDataController.instance.PickFrame(AIEngineDatabaseReferences.instance.frameList_Score_10_Spare, spareList[counterSpare]);
                    counterSpare++;
                }
                // Slot i of the record matches character i of the symbol string.
                ArtificialIntelligenceController.instance.aIRecordDatabase.frame[i] = selectedFrame;
            }
            Debug.LogError(frameCombination + " ==>> " + totalScore);
            isAIReady = true;
        }

        /// <summary>
        /// Destroys the whole GameObject, so any other components on it are removed too; the static
        /// instance field is not cleared here.
        /// </summary>
        public void DeleteAIEngine()
        {
            Destroy(this.gameObject);
        }
    }
}
