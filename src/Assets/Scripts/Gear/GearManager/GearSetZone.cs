/*
 * Holds the icon tiles of one gear panel so a click can clear its sibling tiles.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Shop;

namespace Com.Quavovel.Bowling.Gear
{
    public class GearSetZone : BZone
    {
        public Transform[] iconsset;

        public override void resetZoneState()
        {
        }
    }
}
