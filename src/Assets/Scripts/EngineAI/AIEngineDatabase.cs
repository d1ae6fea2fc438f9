/*
 * Keeps one set of recorded AI bowling frames and their usage counters for one hand and game type,
 * and saves and loads the counters on disk. Awake registers the component in
 * AIEngineDatabaseReferences and keeps its object alive across scene loads. After a short delay it
 * loads the seven compressed counter files, or writes them first if any is missing. Other methods
 * save, load or delete single frames in per-index files, or rewrite frame turns in place:
 * perfect-game last frames, first-time-user last frames, basic frames and side force from tilt
 * sensitivity. The single-frame methods share the working fields currentFrameList,
 * currentFrameStatsList and particularSavingFileName.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Com.Quavovel.GameStateRecorder;
using CompressString;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.AIEngine.Core;
using GooglePlay.Core;
using LitJson;

namespace Com.Quavovel.Bowling.AIEngine
{
    /// <summary>
    /// Each instance owns seven score buckets, each with a counter list and a frame database. File
    /// names are prefixed with the GameObject name, so instances on differently named objects keep
    /// separate files.
    /// </summary>
    public class AIEngineDatabase : MonoBehaviour
    {
        /// <summary>
        /// Chooses which of the three AIEngineDatabaseReferences slots per hand Awake fills.
        /// </summary>
        public enum DatabaseType
        {
            Normal_Game,
            Perfect_Game,
            Base_Game
        }

        [Header("Setting")]
        public DatabaseType databaseType;
        /// <summary>
        /// Together with databaseType this picks the registration slot. A hand value other than
        /// Right or Left registers nothing.
        /// </summary>
        public PlayerStats.HandType handType = PlayerStats.HandType.Right;

        /// <summary>
        /// Base name plus index of the per-frame file last used. SetParticularFrameFileSavingStats,
        /// SaveParticularFrame, LoadParticularFrame and DeleteParticularFrame all overwrite or
        /// extend it.
        /// </summary>
        [Header("Private File Name")]
        private string particularSavingFileName = string.Empty;

        /// <summary>
        /// The seven counter lists are what SaveDatabase writes and LoadDatabase replaces, one file
        /// per bucket.
        /// </summary>
        [Header("Frame Attribute Data For Tilt Frame Mode")]
        public FrameStatsList frameList_Score_Less_5_CounterList;
        public FrameStatsList frameList_Score_6_CounterList;
        public FrameStatsList frameList_Score_8_CounterList;
        public FrameStatsList frameList_Score_9_CounterList;
        public FrameStatsList frameList_Score_10_Spare_CounterList;
        public FrameStatsList frameList_Score_10_Strike_CounterList;
        public FrameStatsList frameList_LastFrame_CounterList;

        public int maximumUsageOfFrame;

        /// <summary>
        /// Frame databases hold the recorded turns. SaveDatabase does not write them, and the Make
        /// and SetMaxTiltSenstivity methods change their turns in place.
        /// </summary>
        public FrameDatabase frameList_Score_Less_5;
        public FrameDatabase frameList_Score_6;
        public FrameDatabase frameList_Score_8;
        public FrameDatabase frameList_Score_9;
        public FrameDatabase frameList_Score_10_Spare;
        public FrameDatabase frameList_Score_10_Strike;
        public FrameDatabase frameList_LastFrame;

        public bool initializeId;

        /// <summary>
        /// Working references set by the single-frame methods and by SetMaxTiltSenstivity. After
        /// SetMaxTiltSenstivity, currentFrameList points at frameList_LastFrame.
        /// </summary>
        private FrameDatabase currentFrameList;
        private FrameStatsList currentFrameStatsList;

        /// <summary>
        /// Counts third turns swapped for spare shots during one MakeLastFrameForPerfectGame call.
        /// It is logged and reset to 0 at the end of that call.
        /// </summary>
        private int totalNotPerfect;
        public bool setSenstivity;
        public bool makeManualFrame;

        /// <summary>
        /// Persisted counter bucket. Its JSON is written with JsonUtility and read back with
        /// LitJson's JsonMapper, so field names must match for both.
        /// </summary>
        [System.Serializable]
        public class FrameStatsList
        {
            public bool needUpdate;
            public string databaseType;

            public List<FrameStats> frameStatsList;
        }

        /// <summary>
        /// Usage entry for one frame, matched to a frame by id.
        /// </summary>
        [System.Serializable]
        public class FrameStats
        {
            public string id;
            public int usedCounter;
            public bool isBlank;
        }

        /// <summary>
        /// One recorded frame. Its frames.turn list holds the shots that the Make methods copy
        /// between buckets.
        /// </summary>
        [System.Serializable]
        public class Frames
        {
            public string id;
            public GameStateRecorderController.FrameAttributes frames;
        }

        /// <summary>
        /// One bucket of recorded frames for a shot type and pin count. Indices in framesList match
        /// the index suffix of the per-frame files.
        /// </summary>
        [System.Serializable]
        public class FrameDatabase
        {
            public GameModel.ShotType shotType;
            public int fallenPins;

            public List<Frames> framesList;
        }

        #region Property
        /// <summary>
        /// Each name is the GameObject name followed by a fixed suffix. For example, an object
        /// named "Set" gives "SetFile_Frame_6_Counter".
        /// </summary>
        public string File_Frame_Less_5_Counter
        {
            get { return (this.gameObject.name).ToString() + "File_Frame_Less_5_Counter"; }
        }

        public string File_Frame_6_Counter
        {
            get { return (this.gameObject.name).ToString() + "File_Frame_6_Counter"; }
        }

        public string File_Frame_8_Counter
        {
            get { return (this.gameObject.name).ToString() + "File_Frame_8_Counter"; }
        }

        public string File_Frame_9_Counter
        {
            get { return (this.gameObject.name).ToString() + "File_Frame_9_Counter"; }
        }

        public string File_Frame_Spare_Counter
        {
            get { return (this.gameObject.name).ToString() + "File_Frame_Spare_Counter"; }
        }

        public string File_Frame_Strike_Counter
        {
            get { return (this.gameObject.name).ToString() + "File_Frame_Strike_Counter"; }
        }

        public string File_Frame_Last_Counter
        {
            get { return (this.gameObject.name).ToString() + "File_Frame_Last_Counter"; }
        }

        public string Previous_Database_Set
        {
            get { return (this.gameObject.name).ToString() + "Previous_Database_Set"; }
        }
        #endregion

        /// <summary>
        /// Registers this instance in one of six static slots, chosen by hand and database type. A
        /// later instance with the same hand and type calls the same setter.
        /// </summary>
        void Awake()
        {
            if (handType == PlayerStats.HandType.Right)
            {
                if (databaseType == DatabaseType.Perfect_Game)
                {
                    AIEngineDatabaseReferences.SetInstance_PerfectGame_RighHand(this);
                }
                else if (databaseType == DatabaseType.Normal_Game)
                {
                    AIEngineDatabaseReferences.SetInstance_NormalGame_RighHand(this);
                }
                else if (databaseType == DatabaseType.Base_Game)
                {
                    AIEngineDatabaseReferences.SetInstance_BaseGame_RighHand(this);
                }
            }
            else if (handType == PlayerStats.HandType.Left)
            {
                if (databaseType == DatabaseType.Perfect_Game)
                {
                    AIEngineDatabaseReferences.SetInstance_PerfectGame_LeftHand(this);
                }
                else if (databaseType == DatabaseType.Normal_Game)
                {
                    AIEngineDatabaseReferences.SetInstance_NormalGame_LeftHand(this);
                }
                else if (databaseType == DatabaseType.Base_Game)
                {
                    AIEngineDatabaseReferences.SetInstance_BaseGame_LeftHand(this);
                }
            }
            // Keeps the database across scene loads, so frames and counters stay in memory for the
            // whole session.
            DontDestroyOnLoad(gameObject);
        }

        // Use this for initialization
        void Start()
        {
            StartCoroutine(WaitAndStartDatabase());
        }

        /// <summary>
        /// Waits 0.1 seconds before touching files, then runs InitializeId when flagged and either
        /// creates or loads the counter files.
        /// </summary>
        IEnumerator WaitAndStartDatabase()
        {
            yield return new WaitForSeconds(0.1f);

            if (initializeId)
                InitializeId();

            // If even one of the seven files is missing, all seven are rewritten from the
            // inspector values, which also replaces counters already on disk. Otherwise all seven
            // are loaded and replace the inspector values.
            if (!AreFilesExist())
            {
                SaveDatabase();
                Debug.Log("AI Database Created For First Time");
            }
            else
            {
                Debug.Log("AI Engine Database Genereted");
                LoadDatabase();
            }
        }

        /// <summary>
        /// Returns true only when all seven counter files exist.
        /// </summary>
        bool AreFilesExist()
        {
            if (BInarySerializer.FileExist(File_Frame_Less_5_Counter) == false || BInarySerializer.FileExist(File_Frame_6_Counter) == false
                || BInarySerializer.FileExist(File_Frame_8_Counter) == false || BInarySerializer.FileExist(File_Frame_9_Counter) == false
                || BInarySerializer.FileExist(File_Frame_Last_Counter) == false || BInarySerializer.FileExist(File_Frame_Spare_Counter) == false
                || BInarySerializer.FileExist(File_Frame_Strike_Counter) == false)
            {
                return false;
            }

            return true;
        }

        #region Saving And Loading Stats
        /// <summary>
        /// Each counter list goes to JSON, then through StringCompressor, then to its own file. The
        /// order of writes does not matter because no file depends on another.
        /// </summary>
        public void SaveDatabase()
        {
            BInarySerializer.Save(File_Frame_Less_5_Counter, StringCompressor.CompressString(JsonUtility.ToJson(frameList_Score_Less_5_CounterList)));
            BInarySerializer.Save(File_Frame_6_Counter, StringCompressor.CompressString(JsonUtility.ToJson(frameList_Score_6_CounterList)));
            BInarySerializer.Save(File_Frame_8_Counter, StringCompressor.CompressString(JsonUtility.ToJson(frameList_Score_8_CounterList)));
            BInarySerializer.Save(File_Frame_9_Counter, StringCompressor.CompressString(JsonUtility.ToJson(frameList_Score_9_CounterList)));
            BInarySerializer.Save(File_Frame_Spare_Counter, StringCompressor.CompressString(JsonUtility.ToJson(frameList_Score_10_Spare_CounterList)));
            BInarySerializer.Save(File_Frame_Strike_Counter, StringCompressor.CompressString(JsonUtility.ToJson(frameList_Score_10_Strike_CounterList)));
            BInarySerializer.Save(File_Frame_Last_Counter, StringCompressor.CompressString(JsonUtility.ToJson(frameList_LastFrame_CounterList)));
        }

        /// <summary>
        /// Reverses SaveDatabase for each bucket: read the file, decompress, parse with JsonMapper,
        /// and replace the field. The previous list object is dropped rather than merged.
        /// </summary>
        public void LoadDatabase()
        {
            string loadObj = BInarySerializer.Load(File_Frame_Less_5_Counter).ToString();
            loadObj = StringCompressor.DecompressString(loadObj);
            FrameStatsList fremeCounterStatsList = JsonMapper.ToObject<FrameStatsList>(loadObj.ToString());
            frameList_Score_Less_5_CounterList = fremeCounterStatsList;

            loadObj = BInarySerializer.Load(File_Frame_6_Counter).ToString();
            loadObj = StringCompressor.DecompressString(loadObj);
            fremeCounterStatsList = JsonMapper.ToObject<FrameStatsList>(loadObj.ToString());
            frameList_Score_6_CounterList = fremeCounterStatsList;

            loadObj = BInarySerializer.Load(File_Frame_8_Counter).ToString();
            loadObj = StringCompressor.DecompressString(loadObj);
            fremeCounterStatsList = JsonMapper.ToObject<FrameStatsList>(loadObj.ToString());
            frameList_Score_8_CounterList = fremeCounterStatsList;

            loadObj = BInarySerializer.Load(File_Frame_9_Counter).ToString();
            loadObj = StringCompressor.DecompressString(loadObj);
            fremeCounterStatsList = JsonMapper.ToObject<FrameStatsList>(loadObj.ToString());
            frameList_Score_9_CounterList = fremeCounterStatsList;

            loadObj = BInarySerializer.Load(File_Frame_Spare_Counter).ToString();
            loadObj = StringCompressor.DecompressString(loadObj);
            fremeCounterStatsList = JsonMapper.ToObject<FrameStatsList>(loadObj.ToString());
            frameList_Score_10_Spare_CounterList = fremeCounterStatsList;

            loadObj = BInarySerializer.Load(File_Frame_Strike_Counter).ToString();
            loadObj = StringCompressor.DecompressString(loadObj);
            fremeCounterStatsList = JsonMapper.ToObject<FrameStatsList>(loadObj.ToString());
            frameList_Score_10_Strike_CounterList = fremeCounterStatsList;
            loadObj = BInarySerializer.Load(File_Frame_Last_Counter).ToString();
            loadObj = StringCompressor.DecompressString(loadObj);
            fremeCounterStatsList = JsonMapper.ToObject<FrameStatsList>(loadObj.ToString());
            frameList_LastFrame_CounterList = fremeCounterStatsList;
        }

        /// <summary>
        /// Removes per-frame files with index suffixes 0 through 99 for every bucket, then removes
        /// each counter file that exists. The loop also leaves particularSavingFileName set to the
        /// last name it built.
        /// </summary>
        void DeleteDatabase()
        {
            for (int i = 0; i < 100; i++)
            {
                DeleteParticularFrame(File_Frame_Less_5_Counter, i);
                DeleteParticularFrame(File_Frame_6_Counter, i);
                DeleteParticularFrame(File_Frame_8_Counter, i);
                DeleteParticularFrame(File_Frame_9_Counter, i);
                DeleteParticularFrame(File_Frame_Spare_Counter, i);
                DeleteParticularFrame(File_Frame_Strike_Counter, i);
                DeleteParticularFrame(File_Frame_Last_Counter, i);
            }
            if (BInarySerializer.FileExist(File_Frame_Less_5_Counter))
                BInarySerializer.DeleteFile(File_Frame_Less_5_Counter);
            if (BInarySerializer.FileExist(File_Frame_6_Counter))
                BInarySerializer.DeleteFile(File_Frame_6_Counter);
            if (BInarySerializer.FileExist(File_Frame_8_Counter))
                BInarySerializer.DeleteFile(File_Frame_8_Counter);
            if (BInarySerializer.FileExist(File_Frame_9_Counter))
                BInarySerializer.DeleteFile(File_Frame_9_Counter);
            if (BInarySerializer.FileExist(File_Frame_Spare_Counter))
                BInarySerializer.DeleteFile(File_Frame_Spare_Counter);
            if (BInarySerializer.FileExist(File_Frame_Strike_Counter))
                BInarySerializer.DeleteFile(File_Frame_Strike_Counter);
            if (BInarySerializer.FileExist(File_Frame_Last_Counter))
                BInarySerializer.DeleteFile(File_Frame_Last_Counter);

        }

        public void DeleteDatabaseObject()
        {
        }

        void InitializeId()
        {
        }

        #region For Particular FIle Saving

        /// <summary>
        /// Must run before SaveParticularFrame, because that method reads currentFrameList and
        /// builds its file name from the base name stored here.
        /// </summary>
        public void SetParticularFrameFileSavingStats(FrameDatabase thisCurrentFrameList, string thisFileName)
        {
            currentFrameList = thisCurrentFrameList;
            particularSavingFileName = thisFileName;

            Debug.Log("SetParticularFrameFileSavingStats");
        }

        /// <summary>
        /// Appends the index to the stored name and writes framesList[thisIndex] as compressed
        /// JSON. For example, base "A" and index 4 give the file "A4".
        /// </summary>
        public void SaveParticularFrame(int thisIndex)
        {
            particularSavingFileName += thisIndex.ToString();

            BInarySerializer.Save(particularSavingFileName, StringCompressor.CompressString(JsonUtility.ToJson(currentFrameList.framesList[thisIndex])));
        }

        /// <summary>
        /// Builds the file name as thisFileName plus index, for example "A" and 4 give "A4", and
        /// does nothing more when that file is absent.
        /// </summary>
        public void LoadParticularFrame(FrameStatsList thisCurrentFrameStatsList, FrameDatabase thisCurrentFrameList, string thisFileName, int thisIndex)
        {
            currentFrameStatsList = thisCurrentFrameStatsList;
            currentFrameList = thisCurrentFrameList;
            particularSavingFileName = thisFileName + thisIndex.ToString();

            if (BInarySerializer.FileExist(particularSavingFileName) == true)
            {
                string loadObj = BInarySerializer.Load(particularSavingFileName).ToString();
                loadObj = StringCompressor.DecompressString(loadObj);
                Frames frameAttributes = JsonMapper.ToObject<Frames>(loadObj.ToString());

                // The clear call runs while the old entry is still at thisIndex. The loaded Frames
                // object then replaces that entry in the caller's list.
                AIEngineDataController.instance.ClearFrameFromeAIEngineRecordedDatabase(currentFrameStatsList, currentFrameList, thisIndex);
                currentFrameList.framesList[thisIndex] = frameAttributes;
            }
        }

        /// <summary>
        /// Deletes thisFileName plus index if it exists. It also overwrites
        /// particularSavingFileName, so call SetParticularFrameFileSavingStats again before a later
        /// SaveParticularFrame.
        /// </summary>
        public void DeleteParticularFrame(string thisFileName, int thisIndex)
        {
            particularSavingFileName = thisFileName + thisIndex.ToString();

            if (BInarySerializer.FileExist(particularSavingFileName) == true)
            {
                BInarySerializer.DeleteFile(particularSavingFileName);
            }
        }
        #endregion

        #endregion
        #region For Last frmae Perfect Game
        /// <summary>
        /// Overwrites every turn of every last-frame entry with turn 0 of strike entries taken in
        /// order. The strike index wraps to 0 at the end of that list; with 3 strike entries and
        /// two last frames of 3 turns, the indices used are 0,1,2,0,1,2.
        /// </summary>
        public void MakeLastFrameForPerfectGame()
        {
            int randomNumber = Random.Range(0, 2);
            int indexOfStrike = -1;

            for (int i = 0; i < frameList_LastFrame.framesList.Count; i++)
            {
                for (int j = 0; j < frameList_LastFrame.framesList[i].frames.turn.Count; j++)
                {
                    // The index starts at -1, so the first increment gives 0.
                    indexOfStrike++;
                    if (indexOfStrike >= frameList_Score_10_Strike.framesList.Count)
                    {
                        indexOfStrike = 0;
                    }
                    Debug.Log("indexOfStrike " + indexOfStrike);

                    frameList_LastFrame.framesList[i].frames.turn[j] = frameList_Score_10_Strike.framesList[indexOfStrike].frames.turn[0];

                    // On the third turn, Random.Range(0, 3) gives 0, 1 or 2. Values 0 and 1
                    // replace the strike with turn 0 of the spare entry at the same index, so
                    // about two thirds of last frames end on a spare.
                    if (j == 2)
                    {
                        randomNumber = Random.Range(0, 3);
                        if (randomNumber < 2)
                        {
                            frameList_LastFrame.framesList[i].frames.turn[j] = frameList_Score_10_Spare.framesList[indexOfStrike].frames.turn[0];
                            totalNotPerfect++;
                        }
                    }
                }
                Debug.Log("i = " + i);
            }
            Debug.Log("totalNotPerfect " + totalNotPerfect);

            totalNotPerfect = 0;
        }
        #endregion

        /// <summary>
        /// Changes only the last two last-frame entries. The last gets turns 0 and 1 of the final
        /// entry of frameList_Score_Less_5, and the one before it gets those of the second-to-last
        /// entry. Both lists need at least two entries and the frames at least two turns.
        /// </summary>
        public void MakeLastFrameForFTUEMatches()
        {
            for (int i = 0; i < frameList_LastFrame.framesList.Count; i++)
            {
                if (i == (frameList_LastFrame.framesList.Count - 1))
                {
                    frameList_LastFrame.framesList[i].frames.turn[0] = frameList_Score_Less_5.framesList[frameList_Score_Less_5.framesList.Count - 1].frames.turn[0];
                    frameList_LastFrame.framesList[i].frames.turn[1] = frameList_Score_Less_5.framesList[frameList_Score_Less_5.framesList.Count - 1].frames.turn[1];

                    Debug.Log("MakeLastFrameForFTUEMatches Done for frame " + i);
                    continue;
                }
                else if (i == (frameList_LastFrame.framesList.Count - 2))
                {
                    frameList_LastFrame.framesList[i].frames.turn[0] = frameList_Score_Less_5.framesList[frameList_Score_Less_5.framesList.Count - 2].frames.turn[0];
                    frameList_LastFrame.framesList[i].frames.turn[1] = frameList_Score_Less_5.framesList[frameList_Score_Less_5.framesList.Count - 2].frames.turn[1];

                    Debug.Log("MakeLastFrameForFTUEMatches Done for frame " + i);
                }
            }
        }

        #region For Basic Frame
        /// <summary>
        /// Copies turns 0 and 1 from frameList_Score_Less_5 entries 0 to 3 into the last four
        /// entries of frameList_Score_8, in reverse order. With 10 entries, index 9 gets entry 0, 8
        /// gets 1, 7 gets 2 and 6 gets 3, and the other entries stay as they are.
        /// </summary>
        public void MakeBasicFrame()
        {
            for (int i = 0; i < frameList_Score_8.framesList.Count; i++)
            {
                if (i == (frameList_Score_8.framesList.Count - 1))
                {
                    frameList_Score_8.framesList[i].frames.turn[0] = frameList_Score_Less_5.framesList[0].frames.turn[0];
                    frameList_Score_8.framesList[i].frames.turn[1] = frameList_Score_Less_5.framesList[0].frames.turn[1];

                    Debug.Log("Done for frame " + i);
                    continue;
                }
                else if (i == (frameList_Score_8.framesList.Count - 2))
                {
                    frameList_Score_8.framesList[i].frames.turn[0] = frameList_Score_Less_5.framesList[1].frames.turn[0];
                    frameList_Score_8.framesList[i].frames.turn[1] = frameList_Score_Less_5.framesList[1].frames.turn[1];

                    Debug.Log("Done for frame " + i);
                    continue;
                }
                else if (i == (frameList_Score_8.framesList.Count - 3))
                {
                    frameList_Score_8.framesList[i].frames.turn[0] = frameList_Score_Less_5.framesList[2].frames.turn[0];
                    frameList_Score_8.framesList[i].frames.turn[1] = frameList_Score_Less_5.framesList[2].frames.turn[1];

                    Debug.Log("Done for frame " + i);
                    continue;
                }
                else if (i == (frameList_Score_8.framesList.Count - 4))
                {
                    frameList_Score_8.framesList[i].frames.turn[0] = frameList_Score_Less_5.framesList[3].frames.turn[0];
                    frameList_Score_8.framesList[i].frames.turn[1] = frameList_Score_Less_5.framesList[3].frames.turn[1];

                    Debug.Log("Done for frame " + i);
                    continue;
                }
            }
        }
        #endregion

        /// <summary>
        /// Recomputes sideForce for every turn in the 8, 9, spare, strike and last-frame buckets as
        /// shotSpin times IntigerConstant.SideForceConstant divided by the tilt sensitivity that
        /// MyBag reports for the turn's ball type and name. The Less_5 and 6 buckets are not
        /// touched. Doubling the spin doubles sideForce, and doubling the sensitivity halves it.
        /// </summary>
        public void SetMaxTiltSenstivity()
        {
            currentFrameList = frameList_Score_8;
            for (int i = 0; i < currentFrameList.framesList.Count; i++)
            {
                for (int j = 0; j < currentFrameList.framesList[i].frames.turn.Count; j++)
                {
                    currentFrameList.framesList[i].frames.turn[j].shotRecordedState.sideForce =
                        ((currentFrameList.framesList[i].frames.turn[j].shotRecordedState.shotSpin * IntigerConstant.SideForceConstant) /
                        MyBag.instance.GetTiltSenstivity(currentFrameList.framesList[i].frames.turn[j].shotRecordedState.ballType, currentFrameList.framesList[i].frames.turn[j].shotRecordedState.ballName));
                }
            }
            currentFrameList = frameList_Score_9;
            for (int i = 0; i < currentFrameList.framesList.Count; i++)
            {
                for (int j = 0; j < currentFrameList.framesList[i].frames.turn.Count; j++)
                {
                    currentFrameList.framesList[i].frames.turn[j].shotRecordedState.sideForce =
                        ((currentFrameList.framesList[i].frames.turn[j].shotRecordedState.shotSpin * IntigerConstant.SideForceConstant) /
                        MyBag.instance.GetTiltSenstivity(currentFrameList.framesList[i].frames.turn[j].shotRecordedState.ballType, currentFrameList.framesList[i].frames.turn[j].shotRecordedState.ballName));
                }
            }
            currentFrameList = frameList_Score_10_Spare;
            for (int i = 0; i < currentFrameList.framesList.Count; i++)
            {
                for (int j = 0; j < currentFrameList.framesList[i].frames.turn.Count; j++)
                {
                    currentFrameList.framesList[i].frames.turn[j].shotRecordedState.sideForce =
                        ((currentFrameList.framesList[i].frames.turn[j].shotRecordedState.shotSpin * IntigerConstant.SideForceConstant) /
                        MyBag.instance.GetTiltSenstivity(currentFrameList.framesList[i].frames.turn[j].shotRecordedState.ballType, currentFrameList.framesList[i].frames.turn[j].shotRecordedState.ballName));
                }
            }
            currentFrameList = frameList_Score_10_Strike;
            for (int i = 0; i < currentFrameList.framesList.Count; i++)
            {
                for (int j = 0; j < currentFrameList.framesList[i].frames.turn.Count; j++)
                {
                    currentFrameList.framesList[i].frames.turn[j].shotRecordedState.sideForce =
                        ((currentFrameList.framesList[i].frames.turn[j].shotRecordedState.shotSpin * IntigerConstant.SideForceConstant) /
                        MyBag.instance.GetTiltSenstivity(currentFrameList.framesList[i].frames.turn[j].shotRecordedState.ballType, currentFrameList.framesList[i].frames.turn[j].shotRecordedState.ballName));
                }
            }
            // Same formula again; currentFrameList is left pointing at this bucket when the method
            // returns.
            currentFrameList = frameList_LastFrame;
            for (int i = 0; i < currentFrameList.framesList.Count; i++)
            {
                for (int j = 0; j < currentFrameList.framesList[i].frames.turn.Count; j++)
                {
                    currentFrameList.framesList[i].frames.turn[j].shotRecordedState.sideForce =
                        ((currentFrameList.framesList[i].frames.turn[j].shotRecordedState.shotSpin * IntigerConstant.SideForceConstant) /
                        MyBag.instance.GetTiltSenstivity(currentFrameList.framesList[i].frames.turn[j].shotRecordedState.ballType, currentFrameList.framesList[i].frames.turn[j].shotRecordedState.ballName));
                }
            }
        }
    }
}
