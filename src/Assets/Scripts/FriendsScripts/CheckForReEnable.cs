using System.Collections;
using Com.Quavovel.Bowling.Data;
using UnityEngine;
using UnityEngine.UI;

public class CheckForReEnable : MonoBehaviour
{
    //Variables

    #region Public Variables

    public ReferenceType referenceType;  // holds which category to enable after wait

    public PWFDataModel pWFDataModel;   // holds reference of PWFDataModel script

    public float waitTime; // holds time to wait

    #endregion

    void OnEnable()
    {
        // Stays subscribed while disabled and is removed only in OnDestroy. Cancelling destroys
        // this object.
        EventManager.OnCaneledReEnable += CancelReEnable;
    }

    void OnDestroy()
    {
        EventManager.OnCaneledReEnable -= CancelReEnable;
    }

    /// <summary>
    /// Initialize this instance.
    /// </summary>
    public void Initialize()
    {
        // The name-based stop cancels a running wait first, so repeated calls restart the timer
        // instead of stacking.
        StopCoroutine("WaitAndEnableObject");
        StartCoroutine("WaitAndEnableObject");
    }

    /// <summary>
    /// Call When User switches between scenes..
    /// </summary>
    void CancelReEnable()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Waits for waits time and then makes button Interactable when finished.
    /// </summary>
    /// <returns>The and enable object.</returns>
    IEnumerator WaitAndEnableObject()
    {
        yield return new WaitForSeconds(GetWaitTime());
        // Without a data model nothing is re-enabled, but the object is still destroyed.
        if (pWFDataModel != null)
        {
            pWFDataModel.CustomeInteractable(referenceType, true);
        }
        Destroy(gameObject);

    }

    float GetWaitTime()
    {
        switch (referenceType)
        {
            //Check for Online frds
            case ReferenceType.OnlineFriends:
                // Each known type overwrites waitTime with its configured value, so the inspector
                // value is not used.
                waitTime = ClassReferencesData.instance.facebookData.common.waitTimeToSendPlayRequestAgain;
                return waitTime;


            //Check for offline frds
            case ReferenceType.OfflineFriends:
                waitTime = ClassReferencesData.instance.facebookData.common.waitTimeToSendChallengeAgain;
                return waitTime;

            //check for giftbox
            case ReferenceType.SendGift:
                waitTime = ClassReferencesData.instance.facebookData.common.waitTimeToSendGiftAgain;
                return waitTime;

            //check for all invitable frds
            case ReferenceType.Invite:
                waitTime = ClassReferencesData.instance.facebookData.common.waitTimeToInviteFriendAgain;
                return waitTime;

            // InBox gets no delay. WaitForSeconds(0) resumes on a later frame.
            default:
                return 0;
        }
    }

    public enum ReferenceType
    {
        OnlineFriends,
        OfflineFriends,
        InBox,
        SendGift,
        Invite

    }
}
