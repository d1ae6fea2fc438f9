/*
 * Holds the shop's Inspector-assigned UI references and sprite sets, and switches which card
 * container is visible. ShopManager reads the sprite sets while building cards, and calls
 * resetZoneState and activeBtn so that one tab shows at a time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.Shop
{
    public class ShopZone : MonoBehaviour
    {
        public GameObject selectionPanel;
        public GameObject backbutton;
        public GameObject imageback;
        public Transform mObj;
        public Transform credBtnBg;
        public Transform diamondsBtnBg;
        public GameObject cardSetPrefab;
        public Transform ccardContainer;
        public Transform dcardContainer;
        public Sprite demoTitleImage;
        public Sprite tagImage;
        public ItemsImages credsImages;
        public ItemsImages diamondsImages;
        public PromotionalImages promotionalImages;
        public OfferTagImages offerImages;
        public Sprite credIcon;
        public Sprite diamondIcon;
        public GameObject iTunesConnectingPanel;

        [Serializable]
        public class ItemsImages
        {
            /// <summary>
            /// Indexed by card id in ShopInfo.Card; a shorter array leaves the later cards without
            /// a base image.
            /// </summary>
            public Sprite[] BaseImages;
        }

        [Serializable]
        public struct PromotionalImages{
            public Sprite MostPopular;
            public Sprite BestValue;
        }

        [Serializable]
        public struct OfferTagImages{
            public Sprite OfferTag;
        }

        /// <summary>
        /// A struct, so ShopManager copies it into a local. The fields are references, so changes
        /// still reach the same UI objects.
        /// </summary>
        [Serializable]
        public struct PurchaseInfo
        {
            public GameObject PurchaseInfoParent;
            public Text Title;
            public Image ItemImage;
            public Button CloseButon;
            public Button BuyButton;
            public Text Description;
            public Image IconImage;
            public Text Price;
        }

        public PurchaseInfo purchaseInfo;
        public void resetZoneState()
        {
            resetBtnImages();
        }

        /// <summary>
        /// Hides the object two levels above each card container, not the container itself, so the
        /// hierarchy must keep that depth.
        /// </summary>
        private void resetBtnImages()
        {
            ccardContainer.parent.parent.SetActive(false);
            dcardContainer.parent.parent.SetActive(false);
        }

        /// <summary>
        /// Hides both tabs, then shows only the one for type. Any other type leaves both hidden.
        /// </summary>
        public void activeBtn(ShopItemType type)
        {
            resetBtnImages();
            switch (type)
            {
                case ShopItemType.CREDS:
                    ccardContainer.parent.parent.gameObject.SetActive(true);
                    break;
                case ShopItemType.DIAMONDS:
                    dcardContainer.parent.parent.gameObject.SetActive(true);
                    break;
            }
        }

        public void makeShopActive(bool status)
        {

        }
    }
}
