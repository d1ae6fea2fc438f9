/*
 * Shows a frame's outcome on a score board through a colored notifier image. Assigning
 * frameCondition calls one handler per condition. The first win, loss or tie activates the
 * notifier and plays a fade clip. After the board's animationTime it disables the animator and
 * applies a color looked up from the frameResult string. Later results skip the clip and recolor
 * at once, while no result hides the notifier and stops the animator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RuleBoardUIFrame : MonoBehaviour
{
	public List<UILabel> turn;
    public UILabel totalScore;

    public UnityEngine.UI.Text frameNumber;

    public List<UnityEngine.UI.Text> turnScore;

    public UnityEngine.UI.Text totalScoreOfFrame;

    private BotData.MatchCondition _frameCondition;

    public string frameResult;

    public UnityEngine.UI.Image notifier; //Sweet, animated color fade aka result
    public Animator fadeAnimator;

    /// <summary>
    /// Every assignment runs the matching handler, even when the value is unchanged; any other enum
    /// value is only stored.
    /// </summary>
    public BotData.MatchCondition frameCondition{

        get{

            return _frameCondition;
        }

        set{

            _frameCondition = value;


            if(_frameCondition == BotData.MatchCondition.Win_Condition){

                SetFrameWon();
            }else if(_frameCondition == BotData.MatchCondition.Loss_Condition){

                SetFrameLost();

            }else if(_frameCondition == BotData.MatchCondition.Tie_Condition){

                SetFrameTied();

            }else if(_frameCondition == BotData.MatchCondition.No_Condition){

                SetFrameNoResult();

            }


        }

    }

    void Start(){

        // Hides the notifier only if no result was set before Start; a result assigned earlier
        // leaves it visible.
        if(notifier != null && frameCondition == BotData.MatchCondition.No_Condition){

            notifier.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Passed to Animator.Play, so they must match state names in the fade animator.
    /// </summary>
    private string FadeWon = "FadeGreen", FadeLost = "FadeRed", FadeTie = "FadeYellow";

    /// <summary>
    /// Nothing resets this, not even SetFrameNoResult, so only the first win, loss or tie plays a
    /// fade.
    /// </summary>
    bool isAlreadyAnimated = false;

    void SetFrameWon(){

        if(notifier != null && !isAlreadyAnimated){

            isAlreadyAnimated = true;
            frameResult = "Frame Won";

            notifier.gameObject.SetActive(true);
            fadeAnimator.enabled = true;
            fadeAnimator.Play(FadeWon);

            // The wait length comes from the shared score board reached through
            // ClassReferencesUIModel.instance, which must already be set.
            StartCoroutine(WaitAndOffAnimation(Com.Quavovel.Bowling.GameUI.ClassReferencesUIModel.instance.scoreBoardScript.animationTime));

        }else if(notifier != null && isAlreadyAnimated)
        {
            frameResult = "Frame Won";
            SetFrameColor();
        }
    }
    void SetFrameLost(){            

        if(notifier != null && !isAlreadyAnimated){

            isAlreadyAnimated = true;
            frameResult = "Frame Lost";

            notifier.gameObject.SetActive(true);

            fadeAnimator.enabled = true;
            fadeAnimator.Play(FadeLost);

            StartCoroutine(WaitAndOffAnimation(Com.Quavovel.Bowling.GameUI.ClassReferencesUIModel.instance.scoreBoardScript.animationTime));

        }else if(notifier != null && isAlreadyAnimated){
            frameResult = "Frame Lost";

            SetFrameColor();
        }
    }
    void  SetFrameTied(){

        if(notifier != null && !isAlreadyAnimated){

            isAlreadyAnimated = true;
            frameResult = "Frame Tied";

            notifier.gameObject.SetActive(true);
            fadeAnimator.enabled = true;
            fadeAnimator.Play(FadeTie);
            
            StartCoroutine(WaitAndOffAnimation(Com.Quavovel.Bowling.GameUI.ClassReferencesUIModel.instance.scoreBoardScript.animationTime));

        }else if(notifier != null && isAlreadyAnimated){
            frameResult = "Frame Tied";
            SetFrameColor();
        }
    }

    /// <summary>
    /// The color is chosen from frameResult as it stands after the wait, not when the fade started.
    /// </summary>
    IEnumerator WaitAndOffAnimation(float thisAnimationTime){

        yield return new WaitForSeconds(thisAnimationTime);
        fadeAnimator.enabled = false;
        SetFrameColor();
    }

    /// <summary>
    /// Any frameResult other than the three outcome strings, including "Frame No Result", gets
    /// NoResultColor; notifier must be non-null.
    /// </summary>
    void SetFrameColor(){

        if(frameResult == "Frame Won"){

            notifier.color = Com.Quavovel.Bowling.GameUI.ClassReferencesUIModel.instance.scoreBoardScript.wonColor;

        }else if(frameResult == "Frame Lost"){

            notifier.color = Com.Quavovel.Bowling.GameUI.ClassReferencesUIModel.instance.scoreBoardScript.lostColor;


        }else if(frameResult == "Frame Tied"){

            notifier.color = Com.Quavovel.Bowling.GameUI.ClassReferencesUIModel.instance.scoreBoardScript.TieColor;


        }else{

            notifier.color = Com.Quavovel.Bowling.GameUI.ClassReferencesUIModel.instance.scoreBoardScript.NoResultColor;

        }



    }
    
    /// <summary>
    /// A pending WaitAndOffAnimation is not stopped, so it can still set NoResultColor on the
    /// hidden notifier.
    /// </summary>
    void SetFrameNoResult(){

        if(notifier != null){

            frameResult = "Frame No Result";

            notifier.gameObject.SetActive(false);
            fadeAnimator.enabled = false;
            fadeAnimator.Stop();

        }
    }

}
