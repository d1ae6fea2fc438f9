using UnityEngine;
using Com.Quavovel.Bowling.GameUI;

// The shop's notification on the packs tab: shown while a pack offer has not been seen.
public class PacksNotification : MonoBehaviour {
	public static PacksNotification instance;
	public GameObject packNotificationIcon;

	void Awake(){
		instance = this;
	}

	public void NotificationForPacks()
	{
		HomeScreen homeScreen = ClassReferencesUIModel.instance.homeScreenScript;
		packNotificationIcon.SetActive(homeScreen != null && homeScreen.GetNumberOfPacks() > 0);
	}
}
