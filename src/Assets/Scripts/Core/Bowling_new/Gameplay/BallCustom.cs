/*
 * Applies ball textures to the player's and the rival's ball materials, and looks up a ball's
 * color, display name and icon by type and name. Every lookup resolves the list index through
 * MyBag and reads list 0 for Basic and list 1 for Pro. Lookups catch any exception and return a
 * fallback: null for textures and icons, an empty name, or the first Basic entry's color. When a
 * setter finds no texture, it applies defaultBallTexture instead. The static instance is assigned
 * in Awake, so callers must wait until this object has awoken.
 */
using System;
using UnityEngine;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class BallCustom : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so the most recently awoken BallCustom is the one callers reach.
        /// </summary>
        public static BallCustom instance;
        public Texture defaultBallTexture;

        private void OnDisable()
        {
            System.GC.Collect();
        }

        private void Awake()
        {
            instance = this;
        }

        public void SetDefaultBallForUser()
        {
            // The texture goes into both the main slot and the emission map, so the lit and
            // emissive looks match.
            MyStats.instance.ballMaterial.mainTexture = this.defaultBallTexture;
            MyStats.instance.ballMaterial.SetTexture("_EmissionMap", this.defaultBallTexture);
        }

        public void SetDefaultBallForOpponent()
        {
            RivalProfile.instance.ballMaterial.mainTexture = this.defaultBallTexture;
            RivalProfile.instance.ballMaterial.SetTexture("_EmissionMap", this.defaultBallTexture);
        }

        public void SetUserBallTexture(BallType thisBallType, string thisBallName)
        {
            // An empty or null name leaves the current texture untouched. By contrast, a name with
            // no matching texture falls back to the default.
            if (string.IsNullOrEmpty(thisBallName))
                return;
            Texture ball = this.GetBall(thisBallType, thisBallName);
            if (ball != null)
            {
                MyStats.instance.ballMaterial.mainTexture = ball;
                MyStats.instance.ballMaterial.SetTexture("_EmissionMap", ball);
            }
            else
                this.SetDefaultBallForUser();
        }

        public void SetOpponentBallTexture(BallType thisBallType, string thisBallName)
        {
            Debug.Log("************ SetOpponentBallTexture **************");
            if (!string.IsNullOrEmpty(thisBallName))
            {
                Texture ball = this.GetBall(thisBallType, thisBallName);
                // The rival's ball type and name are recorded before the texture is checked, so
                // they are stored even when the default texture ends up applied.
                RivalProfile.instance.currentUsingBallType = thisBallType;
                RivalProfile.instance.currentUsingBallName = thisBallName;
                if (ball != null)
                {
                    RivalProfile.instance.ballMaterial.mainTexture = ball;
                    RivalProfile.instance.ballMaterial.SetTexture("_EmissionMap", ball);
                }
                else
                {
                    this.SetDefaultBallForOpponent();
                    Debug.Log("Not Getting Ball Texture " + thisBallType + " of Index " + thisBallName);
                }
            }
            else
                Debug.Log("Ball Name is Null or Empty for Opponent");
        }

        /// <summary>
        /// Same texture handling as SetOpponentBallTexture, but without storing the ball type and
        /// name on RivalProfile.
        /// </summary>
        public void SetOpponentBallTexture_Only(BallType thisBallType, string thisBallName)
        {
            Debug.Log("***** >>>>> SetOpponentBallTexture_Only <<<<< ******>");
            if (!string.IsNullOrEmpty(thisBallName))
            {
                Texture ball = this.GetBall(thisBallType, thisBallName);
                if (ball != null)
                {
                    RivalProfile.instance.ballMaterial.mainTexture = ball;
                    RivalProfile.instance.ballMaterial.SetTexture("_EmissionMap", ball);
                }
                else
                {
                    this.SetDefaultBallForOpponent();
                    Debug.Log("Not Getting Ball Texture " + thisBallType + " of Index " + thisBallName);
                }
            }
            else
                Debug.Log("Ball Name is Null or Empty for Opponent");
        }

        /// <summary>
        /// Texture lookups read ballDataReferences, whereas the color and name lookups read
        /// ballData. Any exception during lookup, such as an index outside the list, returns null,
        /// and so does a ball type other than Basic or Pro.
        /// </summary>
        private Texture GetBall(BallType thisBallType, string thisBallName)
        {
            try
            {
                int ballIndexInList = MyBag.instance.GetBallIndexInList(thisBallType, thisBallName);
                Texture texture = null;
                if (thisBallType == BallType.Basic)
                    texture = ClassReferencesData.instance.ballDataReferences.ballDatabase[0].ballInfoList[ballIndexInList].ballTexture;
                else if (thisBallType == BallType.Pro)
                    texture = ClassReferencesData.instance.ballDataReferences.ballDatabase[1].ballInfoList[ballIndexInList].ballTexture;
                return texture;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A type other than Basic or Pro, or any exception during lookup, returns the color of the
        /// first Basic entry.
        /// </summary>
        public Color GetBallColor(BallType thisBallType, string thisBallName)
        {
            try
            {
                int ballIndexInList = MyBag.instance.GetBallIndexInList(thisBallType, thisBallName);
                if (thisBallType == BallType.Basic)
                    return ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndexInList].ballColor;
                if (thisBallType == BallType.Pro)
                    return ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[ballIndexInList].ballColor;
                return ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[0].ballColor;
            }
            catch (Exception)
            {
                return ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[0].ballColor;
            }
        }

        /// <summary>
        /// An unknown type or a failed lookup gives an empty string rather than null.
        /// </summary>
        public string GetBallDisplayName(BallType thisBallType, string thisBallName)
        {
            try
            {
                int ballIndexInList = MyBag.instance.GetBallIndexInList(thisBallType, thisBallName);
                if (thisBallType == BallType.Basic)
                    return ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[ballIndexInList].ballDisplayName;
                if (thisBallType == BallType.Pro)
                    return ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[ballIndexInList].ballDisplayName;
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Like GetBall, this reads ballDataReferences and returns null for an unknown type or any
        /// exception.
        /// </summary>
        public Sprite GetBallIcon(BallType thisBallType, string thisBallName)
        {
            try
            {
                int ballIndexInList = MyBag.instance.GetBallIndexInList(thisBallType, thisBallName);
                Sprite sprite = null;
                if (thisBallType == BallType.Basic)
                    sprite = ClassReferencesData.instance.ballDataReferences.ballDatabase[0].ballInfoList[ballIndexInList].ballSprite;
                else if (thisBallType == BallType.Pro)
                    sprite = ClassReferencesData.instance.ballDataReferences.ballDatabase[1].ballInfoList[ballIndexInList].ballSprite;
                return sprite;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
