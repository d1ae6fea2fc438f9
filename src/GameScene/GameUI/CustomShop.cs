/*
 * Holds sprite and label references for the control and guideline ball displays, with no behaviour
 * of its own.
 */
using UnityEngine;

public class CustomShop : MonoBehaviour
{
    #region Variables

    public UISprite controlBallSprite;
    public UISprite guidelineBallSprite;

    public UILabel controlBallTier;
    public UILabel guidelineBallTier;

    #endregion
}
