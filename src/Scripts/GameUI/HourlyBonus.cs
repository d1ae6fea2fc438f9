using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Common;
using Com.Quavovel.Bowling.Data;
using com.quavovel.util;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI
{
    public class HourlyBonus : MonoBehaviour
    {
    }

}
