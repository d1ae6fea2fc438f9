/*
 * Serializable rematch payload of two strings; the task constructor leaves CID null.
 */
using System;

namespace Com.Quavovel.Bowling.Gameplay
{
    [Serializable]
    public class RematchData
    {
        public string CID;
        public string Task;

        public RematchData(){}

        public RematchData(string task){
            Task = task;
        }
    }
}
