using UnityEngine;

namespace Com.Quavovel.Bowling.GameUI
{
	// The find-rival screen (prefab "UI/RivalFind").
	public class RivalFind : MonoBehaviour
	{
		void Awake ()
		{
			ClassReferencesUIModel.instance.rivalFindScript = this;
		}
	}
}
