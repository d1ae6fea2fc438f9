/*
 * Lays out the arena cards in a horizontal scroll view and keeps one card centered. It does this
 * by snapping a target value k to one of several evenly spaced scrollbar positions, one per card.
 * Update eases k and the scrollbar toward that position, and raises events and moves the
 * background when the centered card changes. LateUpdate decides when to snap (on release or right
 * away) and turns quick swipes into one-card steps. OnSliderEnable and OnSLiderDisable switch
 * between these modes, and the layout itself runs only until the static firsttimeOpen is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Api;

namespace Com.Quavovel.Bowling.GameUI
{
    public class SliderManager : MonoBehaviour
    {
        public static SliderManager instance;
        public ArenaBgController arenaBgController;
        public Camera UICamera;
        public bool Enable_Show_ScrollBar;
        public Scrollbar HorizontalScrollBar;
        public bool ShowButtons;
        /// <summary>
        /// Target scrollbar value from 0 to 1; Update moves the scrollbar toward it while
        /// ButtonClicked is set.
        /// </summary>
        public float k;
        /// <summary>
        /// Set once k has been snapped, which lets Update drive the scrollbar; ContentDrag clears
        /// it so the user's drag takes over.
        /// </summary>
        bool ButtonClicked;
        public string SlidesNamePrefix = "Arena 0";
        const float lerpFactor = 0.1f;
        public Sprite Background;
        public RectTransform ScrollContent;
        public List<GameObject> LevelThumbnails;
        public float Element_Width;
        public float Element_Height;
        public float Element_Margin;
        public float Element_Scale;
        public float Transition_In;
        public float Transition_Out;
        float n;
        /// <summary>
        /// Scrollbar distance between neighbouring cards, 1 / (card count - 1): 5 cards give 0.25.
        /// </summary>
        float ScrollSteps;
        private int selectedCourt;
        private float currentScrollbarValue;
        /// <summary>
        /// Static, so once the first layout finishes, later enables of any instance skip
        /// StartScroll.
        /// </summary>
        public static bool firsttimeOpen;
        /// <summary>
        /// True while the arena screen takes touch input: snapping waits for a mouse release,
        /// swipes are recorded and card changes play a sound. When false, k is snapped as soon as
        /// ButtonClicked is clear.
        /// </summary>
        private bool onMouseUPForScroll;
        public static int lastselectedcourt;
        public int previousCenterId { get; set; }

        public int currentCenterId { get; set; }

        float xPosStart = 0;
        float xPosEnd = 0;
        float startK, endK;
        float startTimer, endtimer;
        public bool shouldScroll;
        bool canAutoMove;
        void Awake()
        {
            instance = this;
        }


        public void StartScollingOnEnable()
        {
            if (firsttimeOpen)
            {
                SetArenaOnFront();
                
            }
        }

        public void OnSliderEnable()
        {
            onMouseUPForScroll = true;


        }
        /// <summary>
        /// Restarts a 50-second timer, after which touch input is turned off; stopping by name
        /// first cancels an earlier timer that was also started by name.
        /// </summary>
        public void DisableScrollTofMouse()
        {
            StopCoroutine("DisableMouseScroll");
            StartCoroutine("DisableMouseScroll");
        }

        IEnumerator DisableMouseScroll()
        {
            yield return new WaitForSeconds(50);
            onMouseUPForScroll = false;
        }

        public void OnSLiderDisable()
        {
            onMouseUPForScroll = false;
        }
        void OnEnable()
        {

            // Only the first enable lays out the cards; after that StartScollingOnEnable recenters
            // them instead.
            if (!firsttimeOpen)
            {
                StartCoroutine(StartScroll());
            }

        }

        /// <summary>
        /// Waits 0.1 s, then sizes every card. The first card goes to the screen x of the camera
        /// viewport's left edge, and each next one a fixed step to the right at local y -97. The
        /// step is width × (1 + (Element_Scale - 1) / 2) + margin, leaving room for half of a
        /// card's extra scale: width 300, scale 1.2 and margin 20 give 350. The content width is
        /// the last card's x plus the first card's x.
        /// </summary>
        IEnumerator StartScroll()
        {
            yield return new WaitForSeconds(.1f);

            float extraSpace = (UICamera.ViewportToScreenPoint(new Vector3(0, 0, 0)).x);

            // for setting blocks 

            float lastPosition = 0;
            float spaceForExtraScaling = ((Element_Scale - 1) * 0.5f) + 1;
            for (int i = 0; i < LevelThumbnails.Count; i++)
            {
                LevelThumbnails[i].GetComponent<RectTransform>().sizeDelta = new Vector2(Element_Width, Element_Height);

                if (i == 0)
                {
                    LevelThumbnails[i].transform.position = new Vector3(extraSpace, LevelThumbnails[i].transform.position.y, 0);
                }
                else
                {
                    LevelThumbnails[i].GetComponent<RectTransform>().localPosition = new Vector3(lastPosition + (Element_Width * spaceForExtraScaling) + Element_Margin, -97, 0);
                }

                lastPosition = LevelThumbnails[i].GetComponent<RectTransform>().localPosition.x;
            }

            float lastBlockPosition = LevelThumbnails[LevelThumbnails.Count - 1].GetComponent<RectTransform>().localPosition.x;
            float extraSpaceInCanvas = LevelThumbnails[0].GetComponent<RectTransform>().localPosition.x;
            float ContentWidth = lastBlockPosition + extraSpaceInCanvas;
            ScrollContent.GetComponent<RectTransform>().sizeDelta = new Vector2(ContentWidth, Element_Height);

            SetArenaOnFront();
            yield return new WaitForEndOfFrame();

            // Set only after the frame ends, so StartScollingOnEnable calls before then do not
            // recenter.
            firsttimeOpen = true;
        }

        /// <summary>
        /// Picks the card to center. With a jackpot it is JackpotArenaId, because the +1 here and
        /// the -1 below cancel. Otherwise it is the number of arenas whose entry fee the soft
        /// currency covers, minus one. With 5 cards and 3 affordable arenas, selectedCourt is 2,
        /// ScrollSteps is 0.25 and k is 0.5.
        /// </summary>
        public void SetArenaOnFront()
        {

            k = 0f;
            selectedCourt = 0;
            n = 0;
            ScrollSteps = 0;

            if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.JackpotAmount != 0)
            {
                selectedCourt = (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.JackpotArenaId) + 1;
            }
            else
            {
                for (int i = 0; i < ClassReferencesData.instance.arenaData.arenaField.Count; i++)
                {
                    if (ClassReferencesData.instance.arenaData.arenaField[i].entryFee <= DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency)
                    {
                        selectedCourt++;
                    }
                }
            }

            n = LevelThumbnails.Count - 1;                      // To get the value of n( No of blocks -1)

            ScrollSteps = 1 / n;                                // To get the value of scroll steps

            selectedCourt -= 1;

            k = selectedCourt * ScrollSteps;                    // To get the value of K

            canAutoMove = true;
        }

        /// <summary>
        /// Each card i owns the band (ScrollSteps/2 + (i-1)·ScrollSteps, ScrollSteps/2 +
        /// i·ScrollSteps], capped at 1. If k is in card i's band, it is eased 10% per frame toward
        /// i·ScrollSteps. If the scrollbar value is in that band, the card is drawn last (on top)
        /// and becomes currentCenterId. With ScrollSteps 0.25, a value of 0.4 falls in card 2's
        /// band (0.375, 0.625].
        /// </summary>
        void Update()
        {
            for (int i = 0; i < LevelThumbnails.Count; i++)
            {
                if (k > ScrollSteps / 2 + ((i - 1) * ScrollSteps) && k <= (Mathf.Clamp(ScrollSteps / 2 + (i * ScrollSteps), 0, 1)))
                {
                    k = Mathf.Lerp(k, i * ScrollSteps, lerpFactor);
                }

                for (int j = 0; j < LevelThumbnails.Count; j++)
                {
                    // Only the pass with j == i can match, so each card is tested once per outer
                    // pass.
                    if (HorizontalScrollBar.GetComponent<Scrollbar>().value > ScrollSteps / 2 + ((i - 1) * ScrollSteps) && HorizontalScrollBar.GetComponent<Scrollbar>().value <= Mathf.Clamp(ScrollSteps / 2 + (i * ScrollSteps), 0, 1) && j == i)
                    {
                        LevelThumbnails[i].gameObject.transform.SetAsLastSibling();
                        currentCenterId = i;

                        // A change of center plays the sound only in touch mode, slides the
                        // background in the direction of travel and raises OnArenaCardSelected
                        // once.
                        if (previousCenterId != currentCenterId)
                        {
                            if(onMouseUPForScroll)
                            AudioManager.instance.PlayOneShotSound("ArenaMovement");

                            // background movement
                            if (currentCenterId > previousCenterId)
                            {
                                    
                                arenaBgController.MoveLeft(currentCenterId, previousCenterId);
                            }
                            else if (currentCenterId < previousCenterId)
                            {
                                arenaBgController.MoveRight(currentCenterId, previousCenterId);
                            }

                            previousCenterId = currentCenterId;

                            EventManager.OnArenaCardSelected();
                        }
                    }
                }
            }

            if (ButtonClicked)
            {
                HorizontalScrollBar.value = Mathf.Lerp(HorizontalScrollBar.value, k, lerpFactor);
            }
        }

        void LateUpdate()
        {
            // Snapping runs before swipe handling. After a drag, ContentDrag and the rounding have
            // already changed k when endK is read, so startK != endK and the swipe step is
            // skipped.
            AdjustAutoScrolling();
            AdjustSmoothTransition();
        }

        /// <summary>
        /// Rounds the scrollbar value to the nearest card: with ScrollSteps 0.25, 0.6 × 4 = 2.4
        /// rounds to 2, so k becomes 0.5. Touch mode does this on mouse release; otherwise it
        /// happens as soon as ButtonClicked is clear.
        /// </summary>
        void AdjustAutoScrolling()
        {
            if (onMouseUPForScroll)
            {
                if (Input.GetMouseButtonUp(0) && !ButtonClicked)
                {
                    currentScrollbarValue = HorizontalScrollBar.GetComponent<Scrollbar>().value;
                    k = Mathf.RoundToInt(currentScrollbarValue * (1 / ScrollSteps)) * ScrollSteps;
                    ButtonClicked = true;
                }
            }
            else
            {
                if (!ButtonClicked)
                {
                    currentScrollbarValue = HorizontalScrollBar.GetComponent<Scrollbar>().value;
                    k = Mathf.RoundToInt(currentScrollbarValue * (1 / ScrollSteps)) * ScrollSteps;
                    ButtonClicked = true;
                }
            }


        }

        /// <summary>
        /// Treats a press and release within 0.75 s that left k unchanged and moved more than 25
        /// pixels as a swipe. A rightward swipe moves k one card back and a leftward one moves it
        /// one card forward, clamped to 0..1. xPosStart is recorded only in touch mode and reset to
        /// 0 after each release, so outside touch mode no swipe is taken.
        /// </summary>
        void AdjustSmoothTransition()
        {

            if (Input.GetMouseButtonDown(0))
            {
                if (onMouseUPForScroll)
                {
                    xPosStart = Input.mousePosition.x;
                }
                xPosEnd = 0;

                startK = k;
                startTimer = Time.time;
            }

            if (Input.GetMouseButtonUp(0))
            {
                endK = k;
                endtimer = Time.time;

                if (xPosStart != 0 && startK == endK && (endtimer - startTimer < 0.75f))
                {
                    xPosEnd = Input.mousePosition.x;

                    float differece = xPosEnd - xPosStart;

                    if (differece > 25)
                    {

                        k -= ScrollSteps;

                        if (k < 0)
                        {
                            k = 0;
                        }

                    }
                    else if (differece < -25)
                    {
                        k += ScrollSteps;

                        if (k > 1)
                        {
                            k = 1;
                        }

                    }
                }

                xPosStart = 0;
            }
        }

        /// <summary>
        /// In touch mode with shouldScroll set, dragging hands control to the user: Update stops
        /// moving the scrollbar, and k follows its value until the next release snaps it.
        /// </summary>
        public void ContentDrag()
        {
            if (onMouseUPForScroll)
            {
                if (shouldScroll)
                {
                    ButtonClicked = false;

                    k = Mathf.Clamp(HorizontalScrollBar.GetComponent<Scrollbar>().value, 0, 1);
                }
            }

        }
    }
}
