/*
 * Runs a tuning panel for one ball. Start caches the shared BallData, then InitializeData uses
 * MyBag to find the ball's row and shows each tunable value as text. Each Increase/Decrease
 * handler re-reads the ball's power, control or accuracy level, steps one field of the stats table
 * for that level, clamps it and rewrites the matching label. The tables are indexed by level
 * rather than by ball, so an edit changes the value for every ball at the same level. OnClose
 * refreshes the linked element, reapplies the tier of the ball in use and destroys the panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Gameplay;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI
{
    /// <summary>
    /// Locates its ball through ballType, ballNameInList and databaseIndex, which are not declared
    /// here and come from BallDataModel; they must be set before Start runs.
    /// </summary>
    public class CustomBall : BallDataModel
    {
        private int indexValue;

        /// <summary>
        /// Holds a zero-based level index, computed as a stat level minus one. The setter turns any
        /// negative result into 0, so a level of 0 (0 - 1 = -1) reads the first table entry instead
        /// of failing. Every handler recomputes it first, because the same property carries the
        /// power, control and accuracy levels in turn.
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
        /// Row of this ball inside ballDatabase[databaseIndex].ballInfoList, found by name in
        /// InitializeData and kept for the life of the panel. MyBag returns -1 when the name is
        /// absent, and the value is stored here without clamping.
        /// </summary>
        int indexInList;
        /// <summary>
        /// BallData taken from ClassReferencesData in Start; every handler writes into its
        /// ballStatsValue tables.
        /// </summary>
        BallData ballData;

        /// <summary>
        /// Step sizes for the pin weight, bounciness, control and accuracy buttons; the remaining
        /// control fields and the gyro multipliers step by a fixed 0.01 instead. The accuracy step
        /// is an int because the field it changes is an int.
        /// </summary>
        public float pinWeightOffset;
        public float pinBouncinessOffset;
        public float ballControlOffset;
        public int ballAccuracyOffset;

        /// <summary>
        /// One label per tunable value; InitializeData fills all of them, and each handler rewrites
        /// only its own label.
        /// </summary>
        public Text pinWeightValue;
        public Text pinBounceValue;
        public Text ballControlValue;
        public Text ballAccuracyValue;

        public Text rateOfChangeValue;
        public Text minGreenValue;
        public Text maxGreenValue;
        public Text randomAdjustmentValue;
        public Text minRandomAdjustmentValue;

        public Text accelerationMultiplier;
        public Text rotationMultiplier;

        /// <summary>
        /// Optional; when assigned, OnClose asks it to redraw its fill bar, and a null reference is
        /// skipped.
        /// </summary>
        public PurchasedBallElementController purchasedBallElementController;

        /// <summary>
        /// BallData is cached before the labels are filled, so InitializeData cannot run usefully
        /// before this. The row lookup also needs MyBag.instance to have cached its own BallData,
        /// which happens in MyBag.Start.
        /// </summary>
        void Start()
        {
            ballData = ClassReferencesData.instance.ballData;
            InitializeData();
        }

        /// <summary>
        /// Fills every label in three groups, each indexed by its own stat level: the power level
        /// selects power[], the control level selects control[] and the accuracy level selects
        /// ballAccuracy[]. For example, a ball with power 3 and control 1 reads power[2] and
        /// control[0]. The two gyro multipliers come from global flick-control data, not from the
        /// ball's row. ToString("F") prints fixed-point with the culture's default number of
        /// decimals, which is two under the invariant culture.
        /// </summary>
        public void InitializeData(){
            indexInList = MyBag.instance.GetBallIndexInList(ballType, ballNameInList);
            thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[indexInList].stats.power - 1;
            pinWeightValue.text = (ballData.ballStatsValue.power[thisIndex].pinWeight).ToString("F");
            pinBounceValue.text = (ballData.ballStatsValue.power[thisIndex].pinBounciness).ToString("F");

            thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[indexInList].stats.control - 1;
            ballControlValue.text = (ballData.ballStatsValue.control[thisIndex].maxUserSpin).ToString("F");
            rateOfChangeValue.text = (ballData.ballStatsValue.control[thisIndex].ballSenstivityControl_WrongZone).ToString("F");
            minGreenValue.text = (ballData.ballStatsValue.control[thisIndex].greenZoneMinUserForce).ToString("F");
            maxGreenValue.text = (ballData.ballStatsValue.control[thisIndex].greenZoneMaxUserForce).ToString("F");
            randomAdjustmentValue.text = (ballData.ballStatsValue.control[thisIndex].randomSpinAdjustment).ToString("F");
            minRandomAdjustmentValue.text = (ballData.ballStatsValue.control[thisIndex].randomMinSpinAdjustment).ToString("F");

            thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[indexInList].stats.accuracy - 1;
            ballAccuracyValue.text = (ballData.ballStatsValue.ballAccuracy[thisIndex].spinGuideLineSize).ToString("F");

            accelerationMultiplier.text = (ClassReferencesData.instance.ballStateZoneData.flickControl.gyroAccelerationMultiplier).ToString("F");
            rotationMultiplier.text = (ClassReferencesData.instance.ballStateZoneData.flickControl.gyroRotationMultiplier).ToString("F");
        }

        /// <summary>
        /// Refreshes the linked element if there is one. It then reapplies the tier for the ball
        /// that MyStats marks as in use, which can differ from the ball this panel edits. Last, it
        /// destroys the panel's GameObject.
        /// </summary>
        public void OnClose()
        {
            if(purchasedBallElementController != null){
                purchasedBallElementController.RefreshFillBar();
            }
            ClassReferencesGamePlayModel.instance.ballUpgradeControllerScript.ApplyBallTierForUser(MyStats.instance.currentUsingBallType, MyStats.instance.currentUsingBallName);
            Destroy(this.gameObject);
        }

        /// <summary>
        /// Adds pinWeightOffset to the entry for the power level with no upper clamp; only
        /// DecreasePinWeight bounds this field, at 0.
        /// </summary>
        public void IncreasePinWeight()
        {
            thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[indexInList].stats.power - 1;
            ballData.ballStatsValue.power[thisIndex].pinWeight += pinWeightOffset;
            pinWeightValue.text = (ballData.ballStatsValue.power[thisIndex].pinWeight).ToString("F");
        }

        /// <summary>
        /// Subtracts the offset and floors the result at 0. For example, 0.30 minus an offset of
        /// 0.50 gives -0.20, which is reset to 0.
        /// </summary>
        public void DecreasePinWeight()
        {
            thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[indexInList].stats.power - 1;
            ballData.ballStatsValue.power[thisIndex].pinWeight -= pinWeightOffset;
            if(ballData.ballStatsValue.power[thisIndex].pinWeight < 0){
                ballData.ballStatsValue.power[thisIndex].pinWeight = 0;
            }
            pinWeightValue.text = (ballData.ballStatsValue.power[thisIndex].pinWeight).ToString("F");
        }

        /// <summary>
        /// Raises bounciness and caps it at commonData.maxPowerOfBall; the matching decrease floors
        /// it at minPowerOfBall.
        /// </summary>
        public void IncreasePinBounciness()
        {
            thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[indexInList].stats.power - 1;
            ballData.ballStatsValue.power[thisIndex].pinBounciness += pinBouncinessOffset;
            if(ballData.ballStatsValue.power[thisIndex].pinBounciness > ballData.commonData.maxPowerOfBall){
                ballData.ballStatsValue.power[thisIndex].pinBounciness = ballData.commonData.maxPowerOfBall;
            }
            pinBounceValue.text = (ballData.ballStatsValue.power[thisIndex].pinBounciness).ToString("F");
        }

        public void DecreasePinBounciness()
        {
            thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[indexInList].stats.power - 1;
            ballData.ballStatsValue.power[thisIndex].pinBounciness -= pinBouncinessOffset;
            if(ballData.ballStatsValue.power[thisIndex].pinBounciness < ballData.commonData.minPowerOfBall){
                ballData.ballStatsValue.power[thisIndex].pinBounciness = ballData.commonData.minPowerOfBall;
            }
            pinBounceValue.text = (ballData.ballStatsValue.power[thisIndex].pinBounciness).ToString("F");
        }

        /// <summary>
        /// Steps maxUserSpin, the value that MyBag.GetTiltSenstivity hands back for this control
        /// level. This handler and DecreaseControl clamp it to commonData.minControl..maxControl.
        /// </summary>
        public void IncreaseControl()
        {
            thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[indexInList].stats.control - 1;
            ballData.ballStatsValue.control[thisIndex].maxUserSpin += ballControlOffset;
            if(ballData.ballStatsValue.control[thisIndex].maxUserSpin > ballData.commonData.maxControl){
                ballData.ballStatsValue.control[thisIndex].maxUserSpin = ballData.commonData.maxControl;
            }
            ballControlValue.text = (ballData.ballStatsValue.control[thisIndex].maxUserSpin).ToString("F");
        }

        public void DecreaseControl()
        {
            thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[indexInList].stats.control - 1;
            ballData.ballStatsValue.control[thisIndex].maxUserSpin -= ballControlOffset;
            if(ballData.ballStatsValue.control[thisIndex].maxUserSpin < ballData.commonData.minControl){
                ballData.ballStatsValue.control[thisIndex].maxUserSpin = ballData.commonData.minControl;
            }
            ballControlValue.text = (ballData.ballStatsValue.control[thisIndex].maxUserSpin).ToString("F");
        }

        /// <summary>
        /// Accuracy is an int field, so the offset moves it in whole steps, and the (int) cast
        /// truncates a fractional maxAccuracy (7.9 becomes 7). The label still uses "F", so 7 shows
        /// as 7.00.
        /// </summary>
        public void IncreaseAccuracy()
        {
            thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[indexInList].stats.accuracy - 1;
            ballData.ballStatsValue.ballAccuracy[thisIndex].spinGuideLineSize += ballAccuracyOffset;
            if(ballData.ballStatsValue.ballAccuracy[thisIndex].spinGuideLineSize > ballData.commonData.maxAccuracy){
                ballData.ballStatsValue.ballAccuracy[thisIndex].spinGuideLineSize = (int)ballData.commonData.maxAccuracy;
            }
            ballAccuracyValue.text = (ballData.ballStatsValue.ballAccuracy[thisIndex].spinGuideLineSize).ToString("F");
        }

        public void DecreaseAccuracy()
        {
            thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[indexInList].stats.accuracy - 1;
            ballData.ballStatsValue.ballAccuracy[thisIndex].spinGuideLineSize -= ballAccuracyOffset;
            if(ballData.ballStatsValue.ballAccuracy[thisIndex].spinGuideLineSize < ballData.commonData.minAccuracy){
                ballData.ballStatsValue.ballAccuracy[thisIndex].spinGuideLineSize = (int)ballData.commonData.minAccuracy;
            }
            ballAccuracyValue.text = (ballData.ballStatsValue.ballAccuracy[thisIndex].spinGuideLineSize).ToString("F");
        }

        /// <summary>
        /// Steps the wrong-zone sensitivity by a fixed 0.01 and reuses the maxControl/minControl
        /// bounds of maxUserSpin. MyBag.GetMaxTiltSenstivityForWrongZone reads this field.
        /// </summary>
        public void IncreaseControlForWrongZone()
        {
            thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[indexInList].stats.control - 1;
            ballData.ballStatsValue.control[thisIndex].ballSenstivityControl_WrongZone += 0.01f;
            if(ballData.ballStatsValue.control[thisIndex].ballSenstivityControl_WrongZone > ballData.commonData.maxControl){
                ballData.ballStatsValue.control[thisIndex].ballSenstivityControl_WrongZone = ballData.commonData.maxControl;
            }
            rateOfChangeValue.text = (ballData.ballStatsValue.control[thisIndex].ballSenstivityControl_WrongZone).ToString("F");
        }

        public void DecreaseControlForWrongZone()
        {
            thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[indexInList].stats.control - 1;
            ballData.ballStatsValue.control[thisIndex].ballSenstivityControl_WrongZone -= 0.01f;
            if(ballData.ballStatsValue.control[thisIndex].ballSenstivityControl_WrongZone < ballData.commonData.minControl){
                ballData.ballStatsValue.control[thisIndex].ballSenstivityControl_WrongZone = ballData.commonData.minControl;
            }
            rateOfChangeValue.text = (ballData.ballStatsValue.control[thisIndex].ballSenstivityControl_WrongZone).ToString("F");
        }

        /// <summary>
        /// Both green-zone forces step by 0.01 within 0 to 2. The minimum and maximum are clamped
        /// independently of each other, so these handlers never compare one against the other.
        /// </summary>
        public void IncreaseMinGreenZone()
        {
            thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[indexInList].stats.control - 1;
            ballData.ballStatsValue.control[thisIndex].greenZoneMinUserForce += 0.01f;
            if(ballData.ballStatsValue.control[thisIndex].greenZoneMinUserForce > 2){
                ballData.ballStatsValue.control[thisIndex].greenZoneMinUserForce = 2;
            }
            minGreenValue.text = (ballData.ballStatsValue.control[thisIndex].greenZoneMinUserForce).ToString("F");
        }

        public void DecreaseMinGreenZone()
        {
            thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[indexInList].stats.control - 1;
            ballData.ballStatsValue.control[thisIndex].greenZoneMinUserForce -= 0.01f;
            if(ballData.ballStatsValue.control[thisIndex].greenZoneMinUserForce < 0){
                ballData.ballStatsValue.control[thisIndex].greenZoneMinUserForce = 0;
            }
            minGreenValue.text = (ballData.ballStatsValue.control[thisIndex].greenZoneMinUserForce).ToString("F");
        }

        public void IncreaseMaxGreenZone()
        {
            thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[indexInList].stats.control - 1;
            ballData.ballStatsValue.control[thisIndex].greenZoneMaxUserForce += 0.01f;
            if(ballData.ballStatsValue.control[thisIndex].greenZoneMaxUserForce > 2){
                ballData.ballStatsValue.control[thisIndex].greenZoneMaxUserForce = 2;
            }
            maxGreenValue.text = (ballData.ballStatsValue.control[thisIndex].greenZoneMaxUserForce).ToString("F");
        }

        public void DecreaseMaxGreenZone()
        {
            thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[indexInList].stats.control - 1;
            ballData.ballStatsValue.control[thisIndex].greenZoneMaxUserForce -= 0.01f;
            if(ballData.ballStatsValue.control[thisIndex].greenZoneMaxUserForce < 0){
                ballData.ballStatsValue.control[thisIndex].greenZoneMaxUserForce = 0;
            }
            maxGreenValue.text = (ballData.ballStatsValue.control[thisIndex].greenZoneMaxUserForce).ToString("F");
        }

        /// <summary>
        /// Both random spin adjustments step by 0.01 within 0 to 1. Because 0.01f is not exact in
        /// binary, repeated presses can land slightly off a hundredth, which the two-decimal label
        /// hides. At the ends, the clamp writes back an exact 1 or 0.
        /// </summary>
        public void IncreaseMaxRandomAdjustment()
        {
            thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[indexInList].stats.control - 1;
            ballData.ballStatsValue.control[thisIndex].randomSpinAdjustment += 0.01f;
            if(ballData.ballStatsValue.control[thisIndex].randomSpinAdjustment > 1){
                ballData.ballStatsValue.control[thisIndex].randomSpinAdjustment = 1;
            }
            randomAdjustmentValue.text = (ballData.ballStatsValue.control[thisIndex].randomSpinAdjustment).ToString("F");
        }

        public void DecreaseMaxRandomAdjustment()
        {
            thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[indexInList].stats.control - 1;
            ballData.ballStatsValue.control[thisIndex].randomSpinAdjustment -= 0.01f;
            if(ballData.ballStatsValue.control[thisIndex].randomSpinAdjustment < 0){
                ballData.ballStatsValue.control[thisIndex].randomSpinAdjustment = 0;
            }
            randomAdjustmentValue.text = (ballData.ballStatsValue.control[thisIndex].randomSpinAdjustment).ToString("F");
        }

        public void IncreaseMinRandomAdjustment()
        {
            thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[indexInList].stats.control - 1;
            ballData.ballStatsValue.control[thisIndex].randomMinSpinAdjustment += 0.01f;
            if(ballData.ballStatsValue.control[thisIndex].randomMinSpinAdjustment > 1){
                ballData.ballStatsValue.control[thisIndex].randomMinSpinAdjustment = 1;
            }
            minRandomAdjustmentValue.text = (ballData.ballStatsValue.control[thisIndex].randomMinSpinAdjustment).ToString("F");
        }

        public void DecreaseMinRandomAdjustment()
        {
            thisIndex = ballData.ballDatabase[databaseIndex].ballInfoList[indexInList].stats.control - 1;
            ballData.ballStatsValue.control[thisIndex].randomMinSpinAdjustment -= 0.01f;
            if(ballData.ballStatsValue.control[thisIndex].randomMinSpinAdjustment < 0){
                ballData.ballStatsValue.control[thisIndex].randomMinSpinAdjustment = 0;
            }
            minRandomAdjustmentValue.text = (ballData.ballStatsValue.control[thisIndex].randomMinSpinAdjustment).ToString("F");
        }

        /// <summary>
        /// The gyro multipliers live on the global flick-control data, so a change here is not tied
        /// to this ball. The four gyro handlers apply no bounds, so a value can drop below zero.
        /// </summary>
        public void IncreaseAccelerationMultiplier()
        {
            ClassReferencesData.instance.ballStateZoneData.flickControl.gyroAccelerationMultiplier += 0.01f;
            accelerationMultiplier.text = (ClassReferencesData.instance.ballStateZoneData.flickControl.gyroAccelerationMultiplier).ToString("F");
        }

        public void DecreaseAccelerationMultiplier()
        {
            ClassReferencesData.instance.ballStateZoneData.flickControl.gyroAccelerationMultiplier -= 0.01f;
            accelerationMultiplier.text = (ClassReferencesData.instance.ballStateZoneData.flickControl.gyroAccelerationMultiplier).ToString("F");
        }

        public void IncreaseRotationMultiplier()
        {
            ClassReferencesData.instance.ballStateZoneData.flickControl.gyroRotationMultiplier += 0.01f;
            rotationMultiplier.text = (ClassReferencesData.instance.ballStateZoneData.flickControl.gyroRotationMultiplier).ToString("F");
        }

        public void DecreaseRotationMultiplier()
        {
            ClassReferencesData.instance.ballStateZoneData.flickControl.gyroRotationMultiplier -= 0.01f;
            rotationMultiplier.text = (ClassReferencesData.instance.ballStateZoneData.flickControl.gyroRotationMultiplier).ToString("F");
        }
    }
}
