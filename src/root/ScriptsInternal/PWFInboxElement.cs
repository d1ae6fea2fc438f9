/*
 * Inbox row that keeps the gift senders a player has ticked in two static lists shared by every
 * row: one of row objects, one of user ids. Tick taps update this row's tick and the panel's
 * select-all tick. AddIDOnSelect and DeleteIDOnSelect bring the lists in line with the tick, and
 * the select-all handlers fill or clear the lists. The row also reloads its picture when
 * EventManager raises the profile picture event.
 */
using Com.Quavovel.Bowling.GameUI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.Api
{
    //Disable IDE warning for unused code, was generating warnings
#pragma warning disable 0169

    public class PWFInboxElement : PWFDataModel
    {
        public static PWFInboxElement instance;
        public static List <GameObject> GiftSenderGameObjectReference = new List<GameObject>();
        public static List <string> GiftSenderIDReference = new List <string>();
        public Text giftAmount;
        public GameObject coinValue;

        /// <summary>
        /// The selection methods act only while this shared flag is false.
        /// </summary>
        private static bool isInviteButtonClicked;

        void Awake()
        {
            instance = this;
        }
        void OnEnable()
        {
            // The handler is subscribed while the row is enabled. Removing it in both OnDisable
            // and OnDestroy does no harm, because removing a handler that is not attached does
            // nothing.
            EventManager.OnFriendElementProfilePicRefresh += RefreshProfilePic;
        }
        void OnDisable()
        {
            EventManager.OnFriendElementProfilePicRefresh -= RefreshProfilePic;
        }
        void OnDestroy()
        {
            EventManager.OnFriendElementProfilePicRefresh -= RefreshProfilePic;
        }

        void RefreshProfilePic()
        {
            // The picture is looked up by indexInList, which SetupElement sets.
            profilePics.texture = FBManager.instance.GetFriendProfilePic_UsingApp(indexInList);
        }

        public void ManageTickImage()
        {
            AudioManager.instance.PlayOneShotSound("ButtonClick");
            if (isInviteButtonClicked == false)
            {
                // Unticking a row always clears the panel's select-all tick. Ticking turns it on
                // only when SetSelectAllTickOn returns true.
                if (tick.gameObject.activeSelf == true)
                {
                    tick.gameObject.SetActive(false);
                    PWFInboxPanel.instance.selectAllTick.SetActive(false);

                }
                else if (tick.gameObject.activeSelf == false)
                {
                    tick.gameObject.SetActive(true);
                    PWFInboxPanel.instance.SetSelectAllTickOn();
                    if (PWFInboxPanel.instance.SetSelectAllTickOn())
                    {
                        PWFInboxPanel.instance.selectAllTick.SetActive(true);
                    }
                }
            }
        }

        public void AddIDOnSelect()
        {
            if (isInviteButtonClicked == false)
            {
                if (tick.gameObject.activeSelf == true)
                {
                    GiftSenderGameObjectReference.Add(this.gameObject);
                    GiftSenderIDReference.Add(userId);
                }
            }
        }

        public void DeleteIDOnSelect()
        {
            if (isInviteButtonClicked == false)
            {
                if (tick.gameObject.activeSelf == false)
                {
                    // List.Remove drops only the first match and does nothing if the entry is
                    // absent.
                    GiftSenderGameObjectReference.Remove(this.gameObject);
                    GiftSenderIDReference.Remove(userId);
                }
            }
        }
        public void OnSelectAllUnSelected()
        {
            GiftSenderGameObjectReference.Clear();
            GiftSenderIDReference.Clear();
        }
        public void OnSelectAllFriend()
        {
            // Rows whose invited label is showing are left out of a select-all.
            if (!invitedText.gameObject.activeSelf)
            {
                GiftSenderGameObjectReference.Add(this.gameObject);
                GiftSenderIDReference.Add(userId);
            }
        }
    }
}
