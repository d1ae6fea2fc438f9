using UnityEngine;

// What both players of a match have: the hand, the ball, the outfit and the rating (MyStats is the user, RivalProfile the opponent).
public class PlayerStats : MonoBehaviour
{
    public enum HandType
    {
        Left,
        Right
    }

    public enum PlayerPriority
    {
        First,
        Second
    }

    public HandType currentUsingHand;
    public BallType currentUsingBallType;
    public string currentUsingBallName;
    public int currentIndexInDashboardList;
    public PlayerPriority playerPriority;

    public Material ballMaterial;
    public Material tshirtMaterial;
    public Material pantMaterial;
    public Material shoeMaterial;
    public Material bodyMaterial;
    public Material hairmaterial;
    public Material hairmaterial2;

    public string uID;
    public int eloRating;
    public int level;

    public string gearId;
    public int maleTopID;
    public int femaleTopID;
    public int maleBottomID;
    public int femaleBottomID;
    public int maleSetID;
    public int femaleSetID;
    public int maleShoesID;
    public int femaleShoesID;
    public int genderID;

    public string maleTopConstant;
    public string femaleTopConstant;
    public string maleBottomConstant;
    public string femaleBottomConstant;
    public string maleSetConstant;
    public string femaleSetConstant;
    public string maleShoesConstant;
    public string femaleShoesConstant;
    public string genderConstant;

    // The texture of gear item number id of the given kind, as the gear screen loads it.
    public Texture GetTextureOfOpponent(string constant, int id)
    {
        return Resources.Load<Texture>("GearData/" + constant + "t" + id.ToString());
    }
}
