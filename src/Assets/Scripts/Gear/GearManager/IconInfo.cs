/*
 * Serializable record pairing an icon id, a texture id string and a sprite, set in the Inspector
 * through private serialized fields and readable only through read-only properties.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.Gear
{
    [System.Serializable]
    public class IconInfo
    {
        [SerializeField]
        private int iconId;
        [SerializeField]
        private string textureid;
        [SerializeField]
        private Sprite iconImage;

        public int IconID
        {
            get { return iconId; }
        }

        public Sprite IconImage
        {
            get { return iconImage; }
        }

        public string Textureid
        {
            get { return textureid; }
        }
    }
}
