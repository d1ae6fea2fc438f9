/*
 * Shows one indicator object per pin, hiding all of them at start and switching each on or off by
 * pin number.
 */
using UnityEngine;
using System.Collections.Generic;
using Com.Quavovel.Bowling.Gameplay;

namespace Com.Quavovel.Bowling.GameUI
{
    public class PinStatus : MonoBehaviour
    {

        /// <summary>
        /// Index i holds the indicator for pin i+1.
        /// </summary>
        public GameObject[] pinsArray;

        void Awake()
        {
            ClassReferencesUIModel.instance.PinStatusScript = this;
        }
        void Start()
        {
            InitializePinStatus();
        }

        /// <summary>
        /// thisId is 1-based; 0 or a value past the array length throws.
        /// </summary>
        public void RemovePin(int thisId)
        {
            pinsArray[thisId - 1].SetActive(true);
        }

        void InitializePinStatus()
        {
            for (int idx = 0; idx < pinsArray.Length; idx++)
            {
                pinsArray[idx].SetActive(false);
            }
        }
        /// <summary>
        /// Numbers in the list are hidden and the rest shown: with ten pins and {1,5}, indices 0
        /// and 4 go off and the other eight on.
        /// </summary>
        public void SetPinStatus(List<int> thisList)
        {
            for (int pinNum = 0; pinNum < pinsArray.Length; pinNum++)
            {
                int num = pinNum + 1;
                if (thisList.Contains(num))
                {
                    pinsArray[pinNum].SetActive(false);
                }
                else
                {
                    pinsArray[pinNum].SetActive(true);
                }
            }
        }



    }
}
