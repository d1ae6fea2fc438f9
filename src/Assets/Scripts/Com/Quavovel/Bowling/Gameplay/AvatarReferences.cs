using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
	// The players' avatars as another scene holds them: ObjectReferencesController takes them from here when GetRefereces is set.
	public class AvatarReferences : MonoBehaviour {

		public static AvatarReferences instance;
		public bool GetRefereces;
		public GameObject maleAvatar_User_1;
		public GameObject maleAvatar_User_2;
		public GameObject femaleAvatar_User_1;
		public GameObject femaleAvatar_User_2;

		void Awake()
		{
			instance = this;
		}
	}
}
