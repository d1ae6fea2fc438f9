/*
 * Shows a ball tier number in a title as Ball N, taken from the inspector value at Start or passed
 * to Initialize.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallUpgradeCustom : MonoBehaviour
{

    public int ballTier;
    public Text pinBounceText;
    public Text pinWeightText;
    public Text ballWeightText;
    public Text title;
    // Start is called before the first frame update
    void Start()
    {
        Initialize(ballTier);
    }

    /// <summary>
    /// Sets the title before storing the tier; for example, 3 shows Ball 3.
    /// </summary>
    public void Initialize(int thisBallTier)
    {
        title.text = "Ball " + thisBallTier.ToString();
        ballTier = thisBallTier;
    }

    #region CombinedMethods
    public void IncreasePinBounciness()
    {
    }

    public void DecreasePinBounciness()
    {
    }

    public void IncreasePinWeight()
    {
    }

    public void DecreasePinWeight()
    {
    }

    public void IncreaseBallWeight()
    {
    }

    public void DecreaseBallWeight()
    {
    }
    #endregion
}
