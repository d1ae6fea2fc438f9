/*
 * Base for shop panels; refreshZoneState always calls the subclass's resetZoneState before
 * activating or deactivating the panel.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.Shop
{
	public abstract class BZone : MonoBehaviour
	{
		void Start ()
		{

		}

		public virtual void refreshZoneState (bool state)
		{
			resetZoneState ();
			this.gameObject.SetActive (state);
		}
		public abstract void resetZoneState ();
		public virtual void setAvatarAndCamAttributes ()
		{

		}
	}
}
