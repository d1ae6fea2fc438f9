using UnityEngine;
using System.Collections.Generic;

namespace Com.Quavovel.GameStateRecorder
{
    public class GameStateRecorderModel : MonoBehaviour {

        [System.Serializable]
        public class ObjectTransform
        {
            /// <summary>
            /// Position and rotation are kept in separate lists, and each has its own length
            /// property.
            /// </summary>
            public List<Vector3> objectPosition = new List<Vector3>();
            public List<Quaternion> objectRotation = new List<Quaternion>();
        }

        private bool playState
        {
            get;
            set;
        }

        private bool playStateForward
        {
            get;
            set;
        }

        private bool playStateBackward
        {
            get;
            set;
        }

        private bool recordState
        {
            get;
            set;
        }

        #region variables

        public int listPointer
        {
            get;
            set;
        }

        public int id
        {
            get;
            set;
        }
        //Bool variable for recordState
        public bool canRecordState
        {
            get { return recordState; }
            set
            {
                // Record and play exclude each other. Setting one true clears the other, while
                // setting one false clears only itself, so both can be false.
                if (value == true)
                    playState = false;
                recordState = value;

            }

        }

        //Bool variable for playstate
        public bool canPlayRecordedState
        {
            get { return playState;}
            set 
            {
                if (value == true)
                    recordState = false;
                playState = value; 
            }
        }

        // Bool variable to Play the recording in forward direction
        public bool canPlayRecordedStateForward
        {
            get { return playStateForward;}
            set
            {
                // Forward and backward exclude each other in the same way. They are independent of
                // the record and play flags.
                if (value == true)
                    playStateBackward = false;
                playStateForward = value;
            }
        }

        // Bool variable to Play the recording in Backward direction
        public bool canPlayRecordedStateBackward
        {
           
            get { return playStateBackward;}
            set
            {
                if (value == true)
                    playStateForward = false;
                playStateBackward = value;
            }
        }
        /// This variable is used to command the object to play in forward direction and will handle the function accordingly, if it is true then object move forward and if it is false then object move backwards
        public bool commandToPlayForward
        {
            get;
            set;
        }
        /// <summary>
        ///  Length of the recording List
        /// </summary>
        public int listLength
        {
            get;
            set;
        }

        public int listOfPositionLength
        {
            get;
            set;
        }

        public int listOfRotationLength
        {
            get;
            set;
        }


        /// <summary>
        /// bool variable to define whether we have to save position of the object or not
        /// </summary>
        public bool recordPosition = true;

        /// <summary>
        /// bool variable to define whether we have to save the rotation of object or not
        /// </summary>
        public bool recordRotation = true;

        /// <summary>
        /// objectState is the class which has two lists for storing the position and Rotation of the object
        /// whenever the recordState bool is true we can store the values inside those lists
        /// </summary>    
        public ObjectTransform objectState = new ObjectTransform();

    }
    #endregion
}
