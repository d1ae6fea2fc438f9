// Stand-in for the game's gear (outfits) prefabs, built in code (the host's table): the gear screen under
// Resources/UILocal and the icon set that it fills its tabs with. (Its purchase pop-up, UI/ItemPurchasePopUp, is in
// Prefabs.Leaderboard.cs.)
using Com.Quavovel.Bowling.Gear;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        static partial void RegisterGearPrefabs()
        {
            Resources.Register("UILocal/GEARScreenCanvas", GearScreen);
            Resources.Register("UI/GearIcon", GearIcon);
        }

        // The screen: its panel three levels down (the screen shows the panel's grandparent and puts the purchase
        // pop-up on its great-grandparent, the screen), a tab's icon container two levels down (the tab shows the
        // container's grandparent), and the outfit-change particles, each with the child that plays with it.
        static GameObject GearScreen()
        {
            var screen = Add<GearScreenCanvas>("GEARScreenCanvas");
            var zone = Add<GearZone>(screen.gameObject);
            zone.gearscreenMainParent = screen.gameObject;
            zone.mainObj = Add<RectTransform>("Main", Add<RectTransform>("Panel", Add<RectTransform>("Gear Canvas", screen.transform).transform).transform);
            zone.genderIconContainer = IconContainer("Gender", screen.transform);
            zone.maletopIconContainer = IconContainer("Male Top", screen.transform);
            zone.malebottomIconContainer = IconContainer("Male Bottom", screen.transform);
            zone.maleshoesIconContainer = IconContainer("Male Shoes", screen.transform);
            zone.maleSetIconContainer = IconContainer("Male Set", screen.transform);
            zone.femaletopIconContainer = IconContainer("Female Top", screen.transform);
            zone.femalebottomIconContainer = IconContainer("Female Bottom", screen.transform);
            zone.femaleshoesIconContainer = IconContainer("Female Shoes", screen.transform);
            zone.femaleSetIconContainer = IconContainer("Female Set", screen.transform);
            zone.tshirtparticleChange = Particles("Tshirt Change", screen.transform);
            zone.pantParticleChange = Particles("Pant Change", screen.transform);
            zone.shoesPartilceChange = Particles("Shoes Change", screen.transform);
            zone.shortsParticleChange = Particles("Shorts Change", screen.transform);
            zone.ftshirtparticleChange = Particles("Female Tshirt Change", screen.transform);
            zone.fpantParticleChange = Particles("Female Pant Change", screen.transform);
            zone.fshortsParticleChange = Particles("Female Shorts Change", screen.transform);
            Add<GearManager>(screen.gameObject);
            return screen.gameObject;
        }

        static Transform IconContainer(string name, Transform parent)
        {
            return Add<RectTransform>("Content", Add<RectTransform>("Viewport", Add<RectTransform>(name + " Scroll", parent).transform).transform);
        }

        static ParticleSystem Particles(string name, Transform parent)
        {
            var particles = Add<ParticleSystem>(name, parent);
            Add<ParticleSystem>("Glow", particles.transform);
            return particles;
        }

        // A set of one icon (GearManager's numberOfIconInSet), the icon a level down: an icon finds its set as its
        // grandparent and the other sets as their siblings. The icon is its button (the game sets what it does); its buy
        // button, shown while an unbought item is tried on, is wired to the icon's OnBuyButtun.
        static GameObject GearIcon()
        {
            var set = Add<GearSetZone>("GearIcon");
            var icon = Add<IconZone>("Icon", Add<RectTransform>("Icons", set.transform).transform);
            icon.click = Add<Button>(icon.gameObject);
            var buy = Add<Button>("Buy", icon.transform);
            buy.onClick.AddPersistentListener(icon.OnBuyButtun);
            icon.buyButton = buy.transform;
            set.iconsset = new Transform[] { icon.transform };
            return set.gameObject;
        }
    }
}
