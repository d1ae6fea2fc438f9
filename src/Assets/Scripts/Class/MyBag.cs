/*
 * Serves as a scene-wide lookup service for balls. Awake publishes the component as MyBag.instance
 * and Start caches the shared BallData, so lookups that read BallData work only after Start. Most
 * methods take a ball type and name, pick ballDatabase[0] for Basic or [1] for Pro, scan its
 * ballInfoList for the first name match, and return a row index, a stat-derived value or a
 * fallback. Others scan the user's stash in DashboardManager for owned balls, their charges and
 * the best rating. GenerateMyBagForShop instantiates an element for an owned ball under BuyBalls'
 * bag container and removes that ball from the shop.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Api;

namespace Com.Quavovel.Bowling.GameUI
{
    public class MyBag : MonoBehaviour
    {
        private int indexValue;

        /// <summary>
        /// Same clamp as in CustomBall: a stat level minus one that falls below 0 becomes 0. The
        /// control getters below write it as a side effect and read it back at once, so between
        /// calls it only reflects the last lookup.
        /// </summary>
        public int thisIndex {
            get{
                return indexValue;
            }
            set{
                if(value < 0){
                    indexValue = 0;
                }else{
                    indexValue = value;
                }
            }
        }

        /// <summary>
        /// Scratch references reused by GenerateMyBagForShop; after a call they point at the
        /// element generated last.
        /// </summary>
        GameObject newGameObject;
        PurchasedBallElementController purchasedBallElementControllerScript;

        /// <summary>
        /// Assigned in Awake; if several MyBag objects wake, the last one to do so is the one every
        /// caller reaches.
        /// </summary>
        public static MyBag instance;

        BallData ballData;

        /// <summary>
        /// Publishes the instance early so that other components' Start methods can find it.
        /// ballData stays unset until this object's own Start runs.
        /// </summary>
        void Awake()
        {
            instance = this;
        }

        void Start()
        {
            ballData = ClassReferencesData.instance.ballData;
        }

        /// <summary>
        /// Adds an owned ball only when BuyBalls exists and reports the ball as not yet in the bag;
        /// if either check fails, the same message is logged. The element is parented with
        /// worldPositionStays false so it takes the container's layout, and it is placed at sibling
        /// index childNumber. It receives its type and name before AssignData runs, and it is
        /// marked as the ball in use when it is child 0. The ball is then deleted from the shop's
        /// buy list.
        /// </summary>
        public void GenerateMyBagForShop(BallType ballType, string ballNameInList, int indexInDashboardList, int childNumber){
            if(BuyBalls.instance != null && !BuyBalls.instance.IsAvailableInMyBagInShop(ballType, ballNameInList)){
                newGameObject = ObjectGenerator.GenerateObject("UI/MyBallElements");
                newGameObject.transform.SetParent(BuyBalls.instance.myBagContants.transform, false);
                newGameObject.transform.SetSiblingIndex(childNumber);
                purchasedBallElementControllerScript = newGameObject.GetComponent<PurchasedBallElementController>();
                purchasedBallElementControllerScript.ballType = ballType;
                purchasedBallElementControllerScript.ballNameInList = ballNameInList;
                purchasedBallElementControllerScript.AssignData(indexInDashboardList);
                if(childNumber == 0){
                    purchasedBallElementControllerScript.FirstTimeAssignUsingBall();
                }
                BuyBalls.instance.DeleteBallFromShop(ballType, ballNameInList);
            }else{
                Debug.Log("BuyBalls.instance is not available");
            }            
        }

        /// <summary>
        /// Returns the first row whose ballNameText equals the name, searching only the database
        /// that matches the type. A No_Type or an unknown name gives -1.
        /// </summary>
        public int GetBallIndexInList(BallType thisBallType, string thisBallName){

            if(thisBallType == BallType.Basic){//Basic
                for(int i = 0; i < ballData.ballDatabase[0].ballInfoList.Count; i++){
                    if(thisBallName == ballData.ballDatabase[0].ballInfoList[i].ballNameText){
                        return i;
                    }
                }
            }
            else if(thisBallType == BallType.Pro){//Pro
                for(int i = 0; i < ballData.ballDatabase[1].ballInfoList.Count; i++){
                    if(thisBallName == ballData.ballDatabase[1].ballInfoList[i].ballNameText){
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Both branches scan the stash by name alone, so the type only decides whether a search
        /// happens. No_Type returns -1, and a Basic and a Pro ball sharing a name resolve to the
        /// same row.
        /// </summary>
        public int GetBallIndexInDashboardList(BallType thisBallType, string thisBallName){
            if(thisBallType == BallType.Basic){//Basic
                for(int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls.Count; i++){
                        if(thisBallName == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballName){
                            return i;
                        }
                }
            }
            else if(thisBallType == BallType.Pro){//Pro
                for(int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls.Count; i++){
                        if(thisBallName == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballName){
                            return i;
                        }
                }
            }
            return -1;
        }

        /// <summary>
        /// Works like GetBallIndexInList, but the row must also be PackType.Promo_Type, so a
        /// non-promo ball with that name gives -1.
        /// </summary>
        public int GetBallIndexOfPromoPackInList(BallType thisBallType, string thisBallName){
            if(thisBallType == BallType.Basic){//Basic
                for(int i = 0; i < ballData.ballDatabase[0].ballInfoList.Count; i++){
                    if(thisBallName == ballData.ballDatabase[0].ballInfoList[i].ballNameText && ballData.ballDatabase[0].ballInfoList[i].packType == BallData.PackType.Promo_Type){
                        return i;
                    }
                }
            }
            else if(thisBallType == BallType.Pro){//Pro
                for(int i = 0; i < ballData.ballDatabase[1].ballInfoList.Count; i++){
                    if(thisBallName == ballData.ballDatabase[1].ballInfoList[i].ballNameText && ballData.ballDatabase[1].ballInfoList[i].packType == BallData.PackType.Promo_Type){
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Searches Basic promo rows before Pro ones, so a promo name present in both resolves to
        /// Basic; a name with no promo match gives No_Type.
        /// </summary>
        public BallType GetBallTypeForPromoPack(string thisBallName){
            for(int i = 0; i < ballData.ballDatabase[0].ballInfoList.Count; i++){//Basic
                    if(thisBallName == ballData.ballDatabase[0].ballInfoList[i].ballNameText && ballData.ballDatabase[0].ballInfoList[i].packType == BallData.PackType.Promo_Type){
                        return BallType.Basic;
                    }
                }

            for(int i = 0; i < ballData.ballDatabase[1].ballInfoList.Count; i++){//Pro
                    if(thisBallName == ballData.ballDatabase[1].ballInfoList[i].ballNameText && ballData.ballDatabase[1].ballInfoList[i].packType == BallData.PackType.Promo_Type){
                        return BallType.Pro;
                    }
                }

                return BallType.No_Type;
        }

        /// <summary>
        /// Looks up the type by name over all rows, whatever the pack type, checking Basic first.
        /// It logs the requested name, and it logs every Pro row it visits whenever the name is not
        /// a Basic ball.
        /// </summary>
        public BallType GetBallType(string thisBallName){
            Debug.Log("thisBallName "+thisBallName);
            for(int i = 0; i < ballData.ballDatabase[0].ballInfoList.Count; i++){//Basic
                if(thisBallName == ballData.ballDatabase[0].ballInfoList[i].ballNameText){
                    return BallType.Basic;
                }
            }

            for(int i = 0; i < ballData.ballDatabase[1].ballInfoList.Count; i++){//Pro
                Debug.Log("Found ball "+ballData.ballDatabase[1].ballInfoList[i].ballNameText);
                if(thisBallName == ballData.ballDatabase[1].ballInfoList[i].ballNameText){
                    return BallType.Pro;
                }
            }
            return BallType.No_Type;
        }

        /// <summary>
        /// Counts only the first two rows of the Basic database as defaults, and only when the type
        /// equals the first row's ballType. The Basic database must hold at least two rows.
        /// </summary>
        public bool IsDefaultBall(BallType thisBallType, string thisBallName){
            if(thisBallType == ballData.ballDatabase[0].ballInfoList[0].ballType){
                if(thisBallName == ballData.ballDatabase[0].ballInfoList[0].ballNameText || thisBallName == ballData.ballDatabase[0].ballInfoList[1].ballNameText){
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This and the next five getters share one pattern: find the row by type and name, turn
        /// its control level into a zero-based index through thisIndex, and read one field of
        /// control[] for that level. For example, control level 2 reads control[1]. An unmatched
        /// ball gives 0, except for the two sensitivity getters, which give 0.1.
        /// </summary>
        public float GetMinForceForGreenZone(BallType thisBallType, string thisBallName){
            if(thisBallType == BallType.Basic){//Basic
                for(int i = 0; i < ballData.ballDatabase[0].ballInfoList.Count; i++){
                    if(thisBallName == ballData.ballDatabase[0].ballInfoList[i].ballNameText){
                        thisIndex = ballData.ballDatabase[0].ballInfoList[i].stats.control - 1;
                        return ballData.ballStatsValue.control[thisIndex].greenZoneMinUserForce;
                    }
                }
            }
            else if(thisBallType == BallType.Pro){//Pro
                for(int i = 0; i < ballData.ballDatabase[1].ballInfoList.Count; i++){
                    if(thisBallName == ballData.ballDatabase[1].ballInfoList[i].ballNameText){
                        thisIndex = ballData.ballDatabase[1].ballInfoList[i].stats.control - 1;
                        return ballData.ballStatsValue.control[thisIndex].greenZoneMinUserForce;
                    }
                }
            }
            return 0;
        }

        public float GetRandomMaxSpinAdjustment(BallType thisBallType, string thisBallName){
            if(thisBallType == BallType.Basic){//Basic
                for(int i = 0; i < ballData.ballDatabase[0].ballInfoList.Count; i++){
                    if(thisBallName == ballData.ballDatabase[0].ballInfoList[i].ballNameText){
                        thisIndex = ballData.ballDatabase[0].ballInfoList[i].stats.control - 1;
                        return ballData.ballStatsValue.control[thisIndex].randomSpinAdjustment;
                    }
                }
            }
            else if(thisBallType == BallType.Pro){//Pro
                for(int i = 0; i < ballData.ballDatabase[1].ballInfoList.Count; i++){
                    if(thisBallName == ballData.ballDatabase[1].ballInfoList[i].ballNameText){
                        thisIndex = ballData.ballDatabase[1].ballInfoList[i].stats.control - 1;
                        return ballData.ballStatsValue.control[thisIndex].randomSpinAdjustment;
                    }
                }
            }
            return 0;
        }

        public float GetRandomMinSpinAdjustment(BallType thisBallType, string thisBallName){
            if(thisBallType == BallType.Basic){//Basic
                for(int i = 0; i < ballData.ballDatabase[0].ballInfoList.Count; i++){
                    if(thisBallName == ballData.ballDatabase[0].ballInfoList[i].ballNameText){
                        thisIndex = ballData.ballDatabase[0].ballInfoList[i].stats.control - 1;
                        return ballData.ballStatsValue.control[thisIndex].randomMinSpinAdjustment;
                    }
                }
            }
            else if(thisBallType == BallType.Pro){//Pro
                for(int i = 0; i < ballData.ballDatabase[1].ballInfoList.Count; i++){
                    if(thisBallName == ballData.ballDatabase[1].ballInfoList[i].ballNameText){
                        thisIndex = ballData.ballDatabase[1].ballInfoList[i].stats.control - 1;
                        return ballData.ballStatsValue.control[thisIndex].randomMinSpinAdjustment;
                    }
                }
            }
            return 0;
        }

        public float GetMaxForceForGreenZone(BallType thisBallType, string thisBallName){
            if(thisBallType == BallType.Basic){//Basic
                for(int i = 0; i < ballData.ballDatabase[0].ballInfoList.Count; i++){
                    if(thisBallName == ballData.ballDatabase[0].ballInfoList[i].ballNameText){
                        thisIndex = ballData.ballDatabase[0].ballInfoList[i].stats.control - 1;
                        return ballData.ballStatsValue.control[thisIndex].greenZoneMaxUserForce;
                    }
                }
            }
            else if(thisBallType == BallType.Pro){//Pro
                for(int i = 0; i < ballData.ballDatabase[1].ballInfoList.Count; i++){
                    if(thisBallName == ballData.ballDatabase[1].ballInfoList[i].ballNameText){
                        thisIndex = ballData.ballDatabase[1].ballInfoList[i].stats.control - 1;
                        return ballData.ballStatsValue.control[thisIndex].greenZoneMaxUserForce;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns maxUserSpin, the field that CustomBall's IncreaseControl and DecreaseControl
        /// edit. The 0.1 fallback covers No_Type and unknown names.
        /// </summary>
        public float GetTiltSenstivity(BallType thisBallType, string thisBallName){
            if(thisBallType == BallType.Basic){//Basic
                for(int i = 0; i < ballData.ballDatabase[0].ballInfoList.Count; i++){
                    if(thisBallName == ballData.ballDatabase[0].ballInfoList[i].ballNameText){
                        thisIndex = ballData.ballDatabase[0].ballInfoList[i].stats.control - 1;
                        return ballData.ballStatsValue.control[thisIndex].maxUserSpin;
                    }
                }
            }
            else if(thisBallType == BallType.Pro){//Pro
                for(int i = 0; i < ballData.ballDatabase[1].ballInfoList.Count; i++){
                    if(thisBallName == ballData.ballDatabase[1].ballInfoList[i].ballNameText){
                        thisIndex = ballData.ballDatabase[1].ballInfoList[i].stats.control - 1;
                        return ballData.ballStatsValue.control[thisIndex].maxUserSpin;
                    }
                }
            }
            return 0.1f;
        }

        public float GetMaxTiltSenstivityForWrongZone(BallType thisBallType, string thisBallName){
            if(thisBallType == BallType.Basic){//Basic
                for(int i = 0; i < ballData.ballDatabase[0].ballInfoList.Count; i++){
                    if(thisBallName == ballData.ballDatabase[0].ballInfoList[i].ballNameText){
                        thisIndex = ballData.ballDatabase[0].ballInfoList[i].stats.control - 1;
                        return ballData.ballStatsValue.control[thisIndex].ballSenstivityControl_WrongZone;
                    }
                }
            }
            else if(thisBallType == BallType.Pro){//Pro
                for(int i = 0; i < ballData.ballDatabase[1].ballInfoList.Count; i++){
                    if(thisBallName == ballData.ballDatabase[1].ballInfoList[i].ballNameText){
                        thisIndex = ballData.ballDatabase[1].ballInfoList[i].stats.control - 1;
                        return ballData.ballStatsValue.control[thisIndex].ballSenstivityControl_WrongZone;
                    }
                }
            }
            return 0.1f;
        }

        /// <summary>
        /// Matches stash entries on both the type, compared by its enum name such as "Pro", and the
        /// name. No match returns 0, which is the first stash row, rather than -1.
        /// </summary>
        public int GetIndexInDashboardList(BallType thisBallType, string thisBallName){
            for(int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls.Count; i++){
                if(thisBallType.ToString() == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballType){
                    if(thisBallName == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballName){
                        return i;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// String-typed check that reports presence only; the type string must equal the stored one
        /// exactly, such as "Basic".
        /// </summary>
        public bool isBallAvailableInDashboard(string thisBallType, string thisBallName){
            for(int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls.Count; i++){
                if(thisBallType == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballType){
                    if(thisBallName == DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballName){
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The local thisIndex hides the property, so no clamping applies, and the lookup goes
        /// through the static instance rather than this object. An unmatched ball reads the charge
        /// of the first stash entry.
        /// </summary>
        public int GetChargeRemaining(BallType thisBallType, string thisBallName){
            int thisIndex = instance.GetIndexInDashboardList(thisBallType, thisBallName);
            return DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[thisIndex].chargeRemaining;
        }

        /// <summary>
        /// The rating is the sum of the three stat levels: power 3, control 2 and accuracy 4 give
        /// 9. Unknown balls score 0.
        /// </summary>
        public int GetBallRating(BallType thisBallType, string thisBallName){
            if(thisBallType == BallType.Basic){//Basic
                for(int i = 0; i < ballData.ballDatabase[0].ballInfoList.Count; i++){
                    if(thisBallName == ballData.ballDatabase[0].ballInfoList[i].ballNameText){
                        return ballData.ballDatabase[0].ballInfoList[i].stats.power + ballData.ballDatabase[0].ballInfoList[i].stats.control + ballData.ballDatabase[0].ballInfoList[i].stats.accuracy;
                    }
                }
            }
            else if(thisBallType == BallType.Pro){//Pro
                for(int i = 0; i < ballData.ballDatabase[1].ballInfoList.Count; i++){
                    if(thisBallName == ballData.ballDatabase[1].ballInfoList[i].ballNameText){
                        return ballData.ballDatabase[1].ballInfoList[i].stats.power + ballData.ballDatabase[1].ballInfoList[i].stats.control + ballData.ballDatabase[1].ballInfoList[i].stats.accuracy;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Takes the highest GetBallRating across the stash, mapping each stored type string to the
        /// enum, then clamps the result to ballMinRating..ballMaxRating. With ratings 9 and 12 and
        /// bounds 3..10, the maximum of 12 becomes 10. An empty stash leaves 0, which becomes the
        /// minimum whenever that minimum is 0 or more.
        /// </summary>
        public int GetMaxBallRatingInDashoboardList(){
            int thisRating = 0;
            int tempBallRating = 0;
            BallType thisBallType = BallType.No_Type;
            string thisBallName = string.Empty;
            for(int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls.Count; i++){
                // The type is reassigned only when the string names Basic or Pro; any other string
                // leaves the previous entry's type, or No_Type for the first entry.
                if(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballType == BallType.Basic.ToString()){
                    thisBallType = BallType.Basic;
                }
                else if(DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballType == BallType.Pro.ToString()){
                    thisBallType = BallType.Pro;
                }
                thisBallName = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls[i].ballName;

                // GetBallRating returns 0 for names missing from the database, so such entries
                // never raise the running maximum.
                tempBallRating = GetBallRating(thisBallType, thisBallName);
                if(tempBallRating > thisRating){
                    thisRating = tempBallRating;
                }
            }
            if(thisRating <= ballData.ballStatsValue.ballMinRating){
                thisRating = ballData.ballStatsValue.ballMinRating;
            }else if(thisRating >= ballData.ballStatsValue.ballMaxRating){
                thisRating = ballData.ballStatsValue.ballMaxRating;
            }
            return thisRating;
        }
    }
}
