/*
 * Holds one set's card slots, which populateCards fills in order.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.Shop
{
    public class ShopSetZone : BZone
    {
        public Transform[] cards;

        public override void resetZoneState()
        {

        }
    }

}
