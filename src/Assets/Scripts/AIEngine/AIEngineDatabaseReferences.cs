/*
 * Keeps one AI shot database for each game type (base, normal, perfect) and each hand, and returns
 * the one that matches the current game type and bowler's hand. Callers set gameType and register
 * databases through the setter methods. The instance property then picks among the six static
 * slots on every read. When the admin createAIDatabase flag is on, the hand comes from MyStats;
 * otherwise it comes from RivalProfile. Registering a database destroys the GameObject of the one
 * it replaces, so each slot keeps at most one live database.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.AIEngine
{
    public class AIEngineDatabaseReferences : MonoBehaviour
    {
        /// <summary>
        /// Shared by every read of instance. It must be set before reading, and changing it
        /// switches which of the three databases per hand is returned.
        /// </summary>
        public static AIEngineDatabase.DatabaseType gameType;

        /// <summary>
        /// Six static slots, one per game type and hand. They change only through the SetInstance
        /// methods and stay null until something is registered.
        /// </summary>
        static AIEngineDatabase instance_BaseGameDatabase_RightHand = null;
        static AIEngineDatabase instance_BaseGameDatabase_LeftHand = null;
        static AIEngineDatabase instance_NormalGameDatabase_RightHand = null;
        static AIEngineDatabase instance_NormalGameDatabase_LeftHand = null;
        static AIEngineDatabase instance_PerfectGameDatabase_RightHand = null;
        static AIEngineDatabase instance_PerfectGameDatabase_LeftHand = null;

        /// <summary>
        /// Picks a slot from two inputs: the hand (from MyStats while the admin flag is on,
        /// otherwise from RivalProfile) and gameType. Example: a left hand with gameType
        /// Normal_Game returns the normal left-hand slot. A slot that was never registered returns
        /// null without logging. Only a hand or game type outside the handled values reaches the
        /// log line below.
        /// </summary>
        public static AIEngineDatabase instance
        {
            get
            {
                if (QuavovelAdmin.instance.createAIDatabase)
                {
                    if (MyStats.instance.currentUsingHand == PlayerStats.HandType.Right)
                    {
                        if (gameType == AIEngineDatabase.DatabaseType.Perfect_Game)
                        {
                            return instance_PerfectGameDatabase_RightHand;
                        }

                        else if (gameType == AIEngineDatabase.DatabaseType.Normal_Game)
                        {
                            return instance_NormalGameDatabase_RightHand;
                        }

                        else if (gameType == AIEngineDatabase.DatabaseType.Base_Game)
                        {
                            return instance_BaseGameDatabase_RightHand;
                        }
                    }
                    else if (MyStats.instance.currentUsingHand == PlayerStats.HandType.Left)
                    {
                        if (gameType == AIEngineDatabase.DatabaseType.Perfect_Game)
                        {
                            return instance_PerfectGameDatabase_LeftHand;
                        }

                        else if (gameType == AIEngineDatabase.DatabaseType.Normal_Game)
                        {
                            return instance_NormalGameDatabase_LeftHand;
                        }

                        else if (gameType == AIEngineDatabase.DatabaseType.Base_Game)
                        {
                            return instance_BaseGameDatabase_LeftHand;
                        }
                    }
                }
                else
                {
                    if (RivalProfile.instance.currentUsingHand == PlayerStats.HandType.Right)
                    {
                        if (gameType == AIEngineDatabase.DatabaseType.Perfect_Game)
                        {
                            return instance_PerfectGameDatabase_RightHand;
                        }

                        else if (gameType == AIEngineDatabase.DatabaseType.Normal_Game)
                        {
                            return instance_NormalGameDatabase_RightHand;
                        }

                        else if (gameType == AIEngineDatabase.DatabaseType.Base_Game)
                        {
                            return instance_BaseGameDatabase_RightHand;
                        }
                    }
                    else if (RivalProfile.instance.currentUsingHand == PlayerStats.HandType.Left)
                    {
                        if (gameType == AIEngineDatabase.DatabaseType.Perfect_Game)
                        {
                            return instance_PerfectGameDatabase_LeftHand;
                        }

                        else if (gameType == AIEngineDatabase.DatabaseType.Normal_Game)
                        {
                            return instance_NormalGameDatabase_LeftHand;
                        }

                        else if (gameType == AIEngineDatabase.DatabaseType.Base_Game)
                        {
                            return instance_BaseGameDatabase_LeftHand;
                        }
                    }
                }
                
                Debug.Log("Returning null AIEngineDatabase instance");
                return null;
            }
        }

        /// <summary>
        /// Every setter follows the same pattern. If the slot already holds a database, that
        /// database's whole GameObject is destroyed before the new reference is stored. The check
        /// uses Unity's object truth test, so an empty or already destroyed slot is skipped.
        /// Passing null empties the slot after destroying the old database.
        /// </summary>
        public static void SetInstance_NormalGame_RighHand(AIEngineDatabase thisInstance)
        {
            if (instance_NormalGameDatabase_RightHand)
                Destroy(instance_NormalGameDatabase_RightHand.gameObject);

            instance_NormalGameDatabase_RightHand = thisInstance;
        }

        /// <summary>
        /// Same replace-and-destroy rule, for the left-hand normal game slot.
        /// </summary>
        public static void SetInstance_NormalGame_LeftHand(AIEngineDatabase thisInstance)
        {
            if (instance_NormalGameDatabase_LeftHand)
                Destroy(instance_NormalGameDatabase_LeftHand.gameObject);

            instance_NormalGameDatabase_LeftHand = thisInstance;
        }

        public static void SetInstance_PerfectGame_RighHand(AIEngineDatabase thisInstance)
        {
            if (instance_PerfectGameDatabase_RightHand)
                Destroy(instance_PerfectGameDatabase_RightHand.gameObject);

            instance_PerfectGameDatabase_RightHand = thisInstance;
        }

        public static void SetInstance_PerfectGame_LeftHand(AIEngineDatabase thisInstance)
        {
            if (instance_PerfectGameDatabase_LeftHand)
                Destroy(instance_PerfectGameDatabase_LeftHand.gameObject);

            instance_PerfectGameDatabase_LeftHand = thisInstance;
        }

        public static void SetInstance_BaseGame_RighHand(AIEngineDatabase thisInstance)
        {
            if (instance_BaseGameDatabase_RightHand)
                Destroy(instance_BaseGameDatabase_RightHand.gameObject);

            instance_BaseGameDatabase_RightHand = thisInstance;
        }

        public static void SetInstance_BaseGame_LeftHand(AIEngineDatabase thisInstance)
        {
            if (instance_BaseGameDatabase_LeftHand)
                Destroy(instance_BaseGameDatabase_LeftHand.gameObject);

            instance_BaseGameDatabase_LeftHand = thisInstance;
        }
    }
}
