// Stand-in for the game's shop and bag prefabs under Resources/UI, built in code (the host's table): the shop screen,
// its ball, currency and packs panels, the element prefabs they instantiate and the shop's and bag's pop-ups.
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Shop;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        static partial void RegisterShopPrefabs()
        {
            Resources.Register("UI/ShopScreen", Shop);
            Resources.Register("UI/BuyBallPanel", BuyBallPanel);
            Resources.Register("UI/CurrencyPanel", CurrencyPanel);
            Resources.Register("UI/PacksPanel", PacksPanel);
            Resources.Register("UI/BasicBallElements", () => BallCard(Add<BallElementController>("BasicBallElements")));
            Resources.Register("UI/ProBallElements", () => BallCard(Add<BallElementController>("ProBallElements")));
            Resources.Register("UI/Basic Ball Element Purchase pop up", () => BallPurchasePopUp(Add<PurchaseActions>("Basic Ball Element Purchase pop up")));
            Resources.Register("UI/Pro Ball Element Purchase pop up", ProBallPurchasePopUp);
            Resources.Register("UI/MyBallElements", () => CleaningMachineElement(Add<PurchasedBallElementController>("MyBallElements")).gameObject);
            Resources.Register("UI/MyBallElements Gameplay", () => CleaningMachineElement(Add<PurchasedBallElementController>("MyBallElements Gameplay")).gameObject);
            Resources.Register("UI/My Bag GamePlay", MyBagGamePlay);
            Resources.Register("UI/OutOfChargePopUp", OutOfChargePopUp);
            Resources.Register("UI/NotEnoughCD", NotEnoughCD);
            Resources.Register("UI/StarterPack", () =>
            {
                var pack = Add<StarterPackManager>("StarterPack");
                pack.buy_Button.onClick.AddPersistentListener(pack.OnPromoPopUpPurchasesClick);
                return pack.gameObject;
            });
            Resources.Register("UI/CountryPackPopUp", () =>
            {
                var pack = Add<CountryPopUpManager>("CountryPackPopUp");
                pack.buy_Button.onClick.AddPersistentListener(pack.OnPromoPopUpPurchasesClick);
                return pack.gameObject;
            });
            Resources.Register("UI/Custom Ball Popup", () => Add<CustomBall>("Custom Ball Popup").gameObject);
            Resources.Register("UI/Panel - Custom Balls", () => Add<CustomUIController>("Panel - Custom Balls").gameObject);
            Resources.Register("UI/Panel - Custom UI", () => Add<GameCustom>(Add<TweenPosition>("Panel - Custom UI").gameObject).gameObject);
        }

        static GameObject Shop()
        {
            var shop = Add<ShopScreen>("ShopScreen");
            shop.ballBtnPanel = Add<RectTransform>("Ball Panel", shop.transform);
            shop.currencyBtnPanel = Add<RectTransform>("Currency Panel", shop.transform);
            shop.packsbtnPanel = Add<RectTransform>("Packs Panel", shop.transform);
            shop.topToggleGroup = Add<GraphicRaycaster>("Top Toggle Group", shop.transform).gameObject;
            shop.backButtonParent = Add<GraphicRaycaster>("Back Button Parent", shop.transform).gameObject;
            return shop.gameObject;
        }

        // The pop-up is for pro balls (the card doesn't pass its type on: the pop-up shows and stores the ball as its own type).
        static GameObject ProBallPurchasePopUp()
        {
            var popUp = Add<PurchaseActions>("Pro Ball Element Purchase pop up");
            popUp.ballType = BallType.Pro;
            return BallPurchasePopUp(popUp);
        }

        // A shop ball card's buy button and the purchase pop-up's, wired in their prefabs.
        static GameObject BallCard(BallElementController card)
        {
            Add<Button>(card.buyButtonGO).onClick.AddPersistentListener(card.GenerateBuyBallPopUp);
            return card.gameObject;
        }

        static GameObject BallPurchasePopUp(PurchaseActions popUp)
        {
            Add<Button>("Purchase Button", popUp.transform).onClick.AddPersistentListener(popUp.BuyActionOnPurchasePopUp);
            return popUp.gameObject;
        }

        static GameObject BuyBallPanel()
        {
            var balls = Add<BuyBalls>("BuyBallPanel");
            balls.basicContents = Add<RectTransform>("Basic Contents", balls.transform).gameObject;
            balls.proContents = Add<RectTransform>("Pro Contents", balls.transform).gameObject;
            balls.myBagContants = Add<RectTransform>("My Bag Contents", balls.transform).gameObject;
            balls.ballToggleGroup = Add<GraphicRaycaster>("Ball Toggle Group", balls.transform).gameObject;
            return balls.gameObject;
        }

        static GameObject CurrencyPanel()
        {
            var panel = new GameObject("CurrencyPanel");
            ShopCards(panel);
            return panel;
        }

        // A ShopManager with its ShopZone: a card container for creds and one for diamonds, each two levels deep
        // (the zone shows a container's grandparent), and the prefab of a set of two cards, each with its own buy button.
        static ShopManager ShopCards(GameObject owner)
        {
            var zone = Add<ShopZone>(owner);
            zone.offerImages.OfferTag = new Sprite { name = "Offer Tag" };   // the tag's art, set in the prefab
            zone.ccardContainer = Add<RectTransform>("Content", Add<RectTransform>("Viewport", Add<RectTransform>("Creds Scroll", owner.transform).transform).transform);
            zone.dcardContainer = Add<RectTransform>("Content", Add<RectTransform>("Viewport", Add<RectTransform>("Diamonds Scroll", owner.transform).transform).transform);
            var set = Add<ShopSetZone>("Card Set");
            set.cards = new Transform[] { Card(set.transform), Card(set.transform) };
            zone.cardSetPrefab = set.gameObject;
            return Add<ShopManager>(owner);
        }

        static Transform Card(Transform set)
        {
            var card = Add<CardZone>("Card", set);
            card.countToClaim = Add<Text>("Count To Claim", Add<RectTransform>("Claim", card.transform).transform);
            card.click = Add<Button>("Buy Button", card.transform);
            return card.transform;
        }

        static GameObject PacksPanel()
        {
            var packs = Add<PromoPackManager>("PacksPanel");
            packs.container = Add<RectTransform>("Container", packs.transform);
            return packs.gameObject;
        }

        // A bag element: its ball image is a sub-canvas (the bag raises it above the pop-up).
        static PurchasedBallElementController MyBallElement(PurchasedBallElementController element)
        {
            element.ballImage = Add<Image>(Add<Canvas>("Ball Image", element.transform).gameObject);
            return element;
        }

        // A bag's element: its use button; its recharge button puts the ball in the cleaning machine (the new recharge
        // system), which logs the charge icon's sprite as the fifth child of the charge bar's grandparent (the charge panel);
        // its auto-recharge toggle.
        static PurchasedBallElementController CleaningMachineElement(PurchasedBallElementController element)
        {
            MyBallElement(element).useNewBallRechargeSystem = true;
            var charge = Add<RectTransform>("Charge", element.transform);
            element.chargeRemaingFillBar.transform.SetParent(Add<RectTransform>("Charge Bar", charge), false);
            foreach (var part in new Component[] { element.powerFillBar, element.control, element.accuracy, element.chargeImage }) part.transform.SetParent(charge, false);
            Add<Button>(element.useButton).onClick.AddPersistentListener(element.OnUseMyBag);
            Add<Button>(element.ButtonRecharge).onClick.AddPersistentListener(element.Recharge);
            element.autoRecharge = Add<Toggle>("Auto Recharge", element.transform);
            element.autoRecharge.onValueChanged.AddPersistentListener(element.AutoRecharge);
            return element;
        }

        static GameObject MyBagGamePlay()
        {
            var bag = Add<MyBagGamePlay>("My Bag GamePlay");
            bag.myScrollView = Add<ScrollRect>("Scroll View", bag.transform).gameObject;
            bag.content = Add<RectTransform>("Content", bag.myScrollView.transform).gameObject;
            bag.topBar = Add<Canvas>("Top Bar", bag.transform).gameObject;
            bag.bottomBar = Add<Canvas>("Bottom Bar", bag.transform).gameObject;
            bag.crossButton = Add<Canvas>("Cross Button", bag.transform).gameObject;
            bag.goToShopButton = Add<Canvas>("Go To Shop Button", bag.transform).gameObject;
            bag.title = Add<Canvas>("Title", bag.transform).gameObject;
            return bag.gameObject;
        }

        static GameObject OutOfChargePopUp()
        {
            var element = MyBallElement(Add<PurchasedBallElementController>("OutOfChargePopUp"));
            var popUp = Add<OutOfCharge>(element.gameObject);
            popUp.ballImage = element.ballImage;
            popUp.buttonRecharge.onClick.AddPersistentListener(popUp.Recharge);
            return element.gameObject;
        }

        // The pop-up's child holds the message and its own card shop; closing it destroys the root.
        static GameObject NotEnoughCD()
        {
            var root = Add<NotEnoughCD>("NotEnoughCD");
            var popUp = Add<NotEnoughCoinsAndDimondManager>("Not Enough Coins And Diamonds", root.transform);
            ShopCards(popUp.gameObject);
            return root.gameObject;
        }
    }
}
