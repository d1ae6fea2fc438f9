/*
 * Arena toast that switches the dashboard layout in Awake and, after seven seconds or an earlier
 * DestroyToast call, resets the arena manager, restores the layout and destroys itself.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI
{
    public class JackpotArenaToast : MonoBehaviour
    {
        public static JackpotArenaToast instance;
        void Awake()
        {
            instance = this;
            DashboardProfile.Instance.ShowDashboardElements(true, false, false, false, false, false, false, false);
        }

        IEnumerator Start()
        {
            yield return new WaitForSeconds(7);
            DestroyToast();

        }
        public void DestroyToast()
        {
            ClassReferencesUIModel.instance.arenaManagerScript.DeactiveOnEnable();
            DashboardProfile.Instance.ShowDashboardElements(false, true, false, false, false, false, false, false);
            Destroy(gameObject);
        }

    }
}
