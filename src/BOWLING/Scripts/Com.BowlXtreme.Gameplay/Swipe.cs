/*
 * Turns mouse drags into bowling throws for the human player on User_1's turn, while swipe
 * controls are on and the game is running. StartSwipeInput arms input. Each frame,
 * SwipeControlsWithMouse anchors a press made in the lower half of the screen, routes a hold below
 * three quarters of the height through OnStay to OnStayControl_1, and routes a release to
 * OnRelease. OnStayControl_1 waits for the cursor to rise into the swipe area, then sorts each
 * large enough step into a direction kept in the inherited swipeDirection. On release, speed and a
 * sideways tweak are worked out and, if a direction was found, passed on through OnSwipeCompleted;
 * ResetBehaviours then disarms input until StartSwipeInput runs again.
 */
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.GameStateRecorder;
using UnityEngine;

public class Swipe : BowlingInputModel
{
    #region Variables
    /// <summary>
    /// Set by StartSwipeInput and cleared by ResetBehaviours; mouse input is read only while both
    /// this and the input manager's userCanThrowBall are true.
    /// </summary>
    bool canTakeSwipeInput { get; set; }

    /// <summary>
    /// Horizontal distance in pixels past previousPosition that a step needs to count as left or
    /// right; ResetBehaviours writes defaultOffsetInY back into it.
    /// </summary>
    [Range(10f, 100f)]
    public float offsetInX;
    /// <summary>
    /// Vertical distance in pixels for an upward step, and for a drop that leaves the swipe area.
    /// </summary>
    [Range(10f, 100f)]
    public float offsetInY;
    /// <summary>
    /// Smaller vertical threshold, read only by OnStayControl_2 to nudge the throw position.
    /// </summary>
    [Range(5f, 10f)]
    public float moveOffsetInY;
    /// <summary>
    /// Minimum rise in pixels that a sideways step also needs, so a purely horizontal drag sets no
    /// direction.
    /// </summary>
    [Range(5f, 20f)]
    public float offsetYForLeftRight;
    /// <summary>
    /// Holds the value offsetInX had at Start, for ResetBehaviours to restore.
    /// </summary>
    float defaultOffsetInY { get; set; }

    /// <summary>
    /// Rise in pixels above the press point needed before direction tracking starts.
    /// </summary>
    public float offsetInYForSwipeArea;
    /// <summary>
    /// Call counter for OnStayControl_2; after passing 10 it wraps back to 3.
    /// </summary>
    int stayCount { get; set; }
    bool lockPosition { get; set; }
    bool isStarted { get; set; }
    #endregion


    #region MonoBehaviour
    private void Awake()
    {
        // Registered in Awake, so the reference is set before any Start callback runs.
        ClassReferencesUIModel.instance.swipeScript = this;
    }
    void Start()
    {
        defaultOffsetInY = offsetInX;
    }
    private void Update()
    {
        // All four conditions must hold in the same frame: no input is read for non-human users,
        // outside GameRunning, or on another user's turn.
        if (InputManager.swipeControls == true && GameManager.CreateFactory().GetUserType() == GameModel.UserType.Human && GameManager.CreateFactory().gameState == GameModel.GameState.GameRunning && ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1)
        {
            SwipeControlsWithMouse();
        }
    }
    #endregion

    #region Take swipe Input
    public void StartSwipeInput()
    {
        ClassReferencesUIModel.instance.inputManagerScript.userCanThrowBall = true;
        canTakeSwipeInput = true;
    }
    #endregion

    #region SwipeControls
    /// <summary>
    /// This function will control the behaviour on swipe gesture
    /// </summary>
    void SwipeControlsWithMouse()
    {
        if (ClassReferencesUIModel.instance.inputManagerScript.userCanThrowBall && canTakeSwipeInput)
        {
            // A press above the lower half is not anchored. Because the button also counts as held
            // on the press frame, such a press falls through to the hold branch if it is below
            // three quarters of the height.
            if (Input.GetMouseButtonDown(0) && (Input.mousePosition.y < (Screen.height / 2)))
            {
                if (GameController.controlType == GameController.ControlType.ControlType_1)
                {
                    startPosition = currentPosition = previousPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                    swipeStartTime = Time.time;
                }
            }
            else if (Input.GetMouseButton(0) && (Input.mousePosition.y < (Screen.height * 3 / 4)))
            {
                // Frames dragged above three quarters of the height skip OnStay, so they neither
                // move the throw position nor change direction.
                OnStay();
            }
            else if (Input.GetMouseButtonUp(0))
            {
                OnRelease();
            }
        }
    }
    /// <summary>
    /// Anchors like a press, but isStarted makes repeated calls in one gesture keep the first
    /// anchor; ResetBehaviours and a large drop in OnStayControl_2 clear it.
    /// </summary>
    void OnStart()
    {
        if (isStarted == false)
        {
            startPosition = currentPosition = previousPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            swipeStartTime = Time.time;
            isStarted = true;
        }
    }
    void OnStay()
    {
        // Only ControlType_1 is routed; under other control types a hold does nothing here.
        if (GameController.controlType == GameController.ControlType.ControlType_1)
        {
            OnStayControl_1();
        }
    }
    /// <summary>
    /// True once the drag has risen into the swipe area; cleared by a large drop, on release and by
    /// ResetBehaviours.
    /// </summary>
    public bool isUnderSwipeArea { get; set; }
    void OnStayControl_1()
    {
        currentPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        // Until the area is entered, previousPosition is still the press point. Example: a press
        // at y 100 with offsetInYForSwipeArea 50 enters past y 150, and the start point and time
        // are re-anchored there, so speed is measured from that point rather than from the press.
        if (isUnderSwipeArea == false)
        {
            currentPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            if (currentPosition.y > previousPosition.y + offsetInYForSwipeArea)
            {
                startPosition = currentPosition = previousPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                swipeStartTime = Time.time;
                isUnderSwipeArea = true;
            }
        }
        // Held frames outside the area move the throw position instead. On the frame the area is
        // entered, currentPosition equals previousPosition, so no direction is set yet.
        if (isUnderSwipeArea == false)
        {
            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.MoveThrowPosition();
        }
        else if (isUnderSwipeArea == true)
        {
            // A drop of more than offsetInY below the last accepted point leaves the area while
            // keeping swipeDirection; re-entry needs a new rise past offsetInYForSwipeArea.
            if (currentPosition.y + offsetInY < previousPosition.y)
            {
                isUnderSwipeArea = false;
            }
            else
            {
                // previousPosition only moves when a step is accepted, so small moves add up until
                // one threshold is crossed. Example with offsetInX 20 and offsetYForLeftRight 10:
                // a move from (100,100) to (125,115) sets Right, and a later move to (100,130)
                // turns it into RightToLeft.
                if (currentPosition.x > previousPosition.x + offsetInX && currentPosition.y > previousPosition.y + offsetYForLeftRight)
                {
                    if (swipeDirection == SwipeDirection.NoDirection || swipeDirection == SwipeDirection.Right)
                    {
                        swipeDirection = SwipeDirection.Right;
                        tweakPoisition = currentPosition;
                    }
                    else if (swipeDirection == SwipeDirection.Left)
                    {
                        swipeDirection = SwipeDirection.LeftToRight;
                        tweakPoisition = currentPosition;
                    }
                    else if (swipeDirection == SwipeDirection.RightToLeft)
                    {
                        swipeDirection = SwipeDirection.LeftToRight;
                        tweakPoisition = currentPosition;
                    }
                    else if (swipeDirection == SwipeDirection.Up)
                    {
                        swipeDirection = SwipeDirection.LeftToRight;
                        tweakPoisition = currentPosition;
                    }

                    previousPosition = currentPosition;
                }
                else if (currentPosition.x + offsetInX < previousPosition.x && currentPosition.y > previousPosition.y + offsetYForLeftRight)
                {

                    // Mirrors the right-hand case: an earlier Right, LeftToRight or Up becomes
                    // RightToLeft.
                    if (swipeDirection == SwipeDirection.NoDirection || swipeDirection == SwipeDirection.Left)
                    {
                        swipeDirection = SwipeDirection.Left;
                        tweakPoisition = currentPosition;
                    }
                    else if (swipeDirection == SwipeDirection.Right)
                    {
                        swipeDirection = SwipeDirection.RightToLeft;
                        tweakPoisition = currentPosition;
                    }
                    else if (swipeDirection == SwipeDirection.LeftToRight)
                    {
                        swipeDirection = SwipeDirection.RightToLeft;
                        tweakPoisition = currentPosition;
                    }
                    else if (swipeDirection == SwipeDirection.Up)
                    {
                        swipeDirection = SwipeDirection.RightToLeft;
                        tweakPoisition = currentPosition;
                    }

                    previousPosition = currentPosition;

                }
                else if (currentPosition.y > previousPosition.y + offsetInY)
                {
                    // Reached only when both sideways tests failed, so a step that passes both
                    // kinds of test counts as sideways. Up is set only from NoDirection or Up;
                    // after a sideways direction, straight rises just advance previousPosition.
                    if (swipeDirection == SwipeDirection.NoDirection || swipeDirection == SwipeDirection.Up)
                    {
                        swipeDirection = SwipeDirection.Up;
                        tweakPoisition = currentPosition;
                        lastPositionInUpSide = currentPosition;
                    }

                    previousPosition = currentPosition;

                }
            }
        }

    }
    /// <summary>
    /// Comparisons use samples from earlier calls, because currentPosition is read only at the end.
    /// Nothing moves until stayCount passes 2, which is the fourth call of a gesture.
    /// </summary>
    void OnStayControl_2()
    {
        // When moveOffsetInY is not above offsetInY, as the inspector ranges keep it, a large drop
        // while unlocked takes this first branch. The next branch therefore runs only while
        // locked, where it unlocks and clears the direction and the start guard.
        if (currentPosition.y + moveOffsetInY < previousPosition.y && stayCount > 2 && lockPosition == false)
        {
            ThrowPositionParent.instance.MoveBackWard();
        }
        else if (currentPosition.y + offsetInY < previousPosition.y && stayCount > 2)
        {
            lockPosition = false;
            swipeDirection = SwipeDirection.NoDirection;
            isStarted = false;
            ThrowPositionParent.instance.MoveBackWard();
        }
        else if (currentPosition.y > previousPosition.y + offsetInY && stayCount > 2)
        {
            // A large rise anchors the start once, sets Up and locks the throw position against
            // later small moves.
            OnStart();
            if (swipeDirection == SwipeDirection.NoDirection || swipeDirection == SwipeDirection.Up)
            {
                swipeDirection = SwipeDirection.Up;
                tweakPoisition = currentPosition;
                lastPositionInUpSide = currentPosition;
            }

            ThrowPositionParent.instance.MoveForward();
            lockPosition = true;
        }
        else if (currentPosition.y > previousPosition.y + moveOffsetInY && stayCount > 2)
        {
            ThrowPositionParent.instance.MoveForward();
        }
        else
        {
            if (lockPosition == false)
            {
                ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.MoveThrowPosition();
            }
        }

        previousPosition = currentPosition;
        currentPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        stayCount++;
        if (stayCount > 10)
        {
            stayCount = 3;
        }
    }
    /// <summary>
    /// Runs on every release while armed. When no direction was found, input stays armed for
    /// another try, and only the per-gesture state at the end is cleared.
    /// </summary>
    void OnRelease()
    {
        float deltaTime = Time.time - swipeStartTime;
        endPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

        Vector2 deltaPosition = endPosition - startPosition;
        // Straight-line start-to-end distance in pixels per second, whatever path was taken.
        // Example: start (100,100) and end (100,500) 0.5 s apart give 800, which is then capped at
        // the inherited maxSpinValue.
        swipeVelocity = deltaPosition.magnitude / deltaTime;

        if (swipeVelocity > maxSpinValue)
        {
            swipeVelocity = maxSpinValue;
        }

        // Must run before OnSwipeCompleted, which passes tweakDistance on and then clears
        // swipeDirection through ResetBehaviours.
        TweakDistance();

        if (swipeDirection != SwipeDirection.NoDirection)
        {
            //Stop the input timer.
            ClassReferencesUIModel.instance.inputManagerScript.StopTimer();
            OnSwipeCompleted();
        }

        stayCount = 0;
        lockPosition = false;
        isUnderSwipeArea = false;
    }
    void TweakDistance()
    {
        // tweakPoisition is the last point where a direction step was accepted. An Up swipe uses
        // half the sideways offset: a tweak x of 300 and a start x of 200 give 50 for Up and 100
        // otherwise.
        if (swipeDirection == SwipeDirection.Up)
        {
            tweakDistance = (tweakPoisition.x - startPosition.x) / 2f;
        }
        else
        {
            tweakDistance = tweakPoisition.x - startPosition.x;
        }
    }
    /// <summary>
    /// Each recognised direction disables all input before handing off; ResetBehaviours runs after
    /// every branch.
    /// </summary>
    void OnSwipeCompleted()
    {
        if (swipeDirection == SwipeDirection.Left)
        {
            ClassReferencesUIModel.instance.inputManagerScript.DisableAllInput();
            OnSwipeLeft();
        }
        else if (swipeDirection == SwipeDirection.Right)
        {
            ClassReferencesUIModel.instance.inputManagerScript.DisableAllInput();
            OnSwipeRight();
        }
        else if (swipeDirection == SwipeDirection.Up)
        {
            ClassReferencesUIModel.instance.inputManagerScript.DisableAllInput();
            OnSwipeTop();
        }
        else if (swipeDirection == SwipeDirection.Down)
        {
            ClassReferencesUIModel.instance.inputManagerScript.DisableAllInput();
            OnSwipeBottom();
        }
        else if (swipeDirection == SwipeDirection.LeftToRight)
        {
            ClassReferencesUIModel.instance.inputManagerScript.DisableAllInput();
            OnSwipeLeftToRight();
        }
        else if (swipeDirection == SwipeDirection.RightToLeft)
        {
            ClassReferencesUIModel.instance.inputManagerScript.DisableAllInput();
            OnSwipeRightToLeft();
        }
        ResetBehaviours();
    }
    /// <summary>
    /// Left, Right and Up all give a forward swing; only the two combined directions give a
    /// sideways swing, and Down gives a backward one.
    /// </summary>
    void OnSwipeLeft()
    {
        OnSwipeInputCompletedSuccesfully(PlayerModel.SwingDirection.Forward);
    }
    void OnSwipeRight()
    {
        OnSwipeInputCompletedSuccesfully(PlayerModel.SwingDirection.Forward);
    }
    void OnSwipeTop()
    {
        OnSwipeInputCompletedSuccesfully(PlayerModel.SwingDirection.Forward);
    }
    void OnSwipeBottom()
    {
        OnSwipeInputCompletedSuccesfully(PlayerModel.SwingDirection.Backward);
    }
    void OnSwipeLeftToRight()
    {
        OnSwipeInputCompletedSuccesfully(PlayerModel.SwingDirection.Right);
    }
    void OnSwipeRightToLeft()
    {
        OnSwipeInputCompletedSuccesfully(PlayerModel.SwingDirection.Left);
    }
    /// <summary>
    /// Leaves canTakeSwipeInput false, so StartSwipeInput must run again before the next swipe is
    /// read.
    /// </summary>
    public void ResetBehaviours()
    {
        swipeDirection = SwipeDirection.NoDirection;
        swipeVelocity = 0;
        canTakeSwipeInput = false;
        isStarted = false;
        lockPosition = false;
        stayCount = 0;
        offsetInX = defaultOffsetInY;
        isUnderSwipeArea = false;
    }
    void OnSwipeInputCompletedSuccesfully(PlayerModel.SwingDirection thisDirection)
    {
        // Under ControlType_4 every swipe becomes a straight forward swing with no tweak; other
        // control types pass the direction and tweak through unchanged.
        if (GameController.controlType == GameController.ControlType.ControlType_1)
        {

        }
        else if (GameController.controlType == GameController.ControlType.ControlType_4)
        {
            thisDirection = PlayerModel.SwingDirection.Forward;
            tweakDistance = 0;
        }
        //Set player ready to throw
        ClassReferencesGamePlayModel.instance.gameControllerScript.PlayerIsReadyToThrowBall(swipeVelocity);

        //Set swing behaviours depending upon the swipe gesture detected.
        ClassReferencesGamePlayModel.instance.playerControllerScript.SetSwingBehaviour
        (
            startPosition,
            endPosition,
            tweakDistance,
            swipeVelocity,
            thisDirection
        );

        //Update game recorder infos
        GameStateRecorderController.instance.UpdateShotForce(ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1, ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1, swipeVelocity);
        // Both recorder entries are keyed by User_1's current frame and turn, which matches the
        // User_1 check in Update.
        GameStateRecorderController.instance.UpdateHandType(ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1, ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1, MyStats.instance.currentUsingHand);
    }
    #endregion
}
