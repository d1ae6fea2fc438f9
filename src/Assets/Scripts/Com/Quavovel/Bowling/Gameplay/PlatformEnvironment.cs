/*
 * Shows or hides the bowling environment together with the platform's background particles and the
 * pin set, and keeps a static reference for other scripts. Awake registers the instance and falls
 * back to the splash scene when no GameSceneManager exists. Start keeps the object visible only
 * during FTUE.
 */
using UnityEngine;
using Com.Quavovel.Bowling.GameUI;

namespace Com.Quavovel.Bowling.Gameplay {
    public class PlatformEnvironment : MonoBehaviour {
        public static PlatformEnvironment instance;
        public ArenaCategory.Category arenaCategory;
        
        void Awake(){
            instance = this;
            if(!GameSceneManager.instance){
                GameSceneManager.LoadSplashScreenScene();
            }
        }
        
        void Start(){
            if(GameManager.CreateFactory().isFTUE){
                this.gameObject.SetActive(true);
                Platform.instance.backgroundParticles.SetActive(true);
            }
            else{
                this.gameObject.SetActive(false);
            }
        }

        public void DeactivateEnvironment(){
            Platform.instance.backgroundParticles.SetActive(false);
            PinSet.instance.Deactivate();
            // Outside single-player games, deactivation also restarts slider scrolling and hides
            // this object. In single-player, only the particles and pins are turned off.
            if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer){
                if(SliderManager.instance != null){
                    SliderManager.instance.StartScollingOnEnable();
                }
                this.gameObject.SetActive(false);
            }
            
        }

        public void ActivateEnvironment(){
			this.gameObject.SetActive(true);
			Platform.instance.backgroundParticles.SetActive(true);
            Debug.Log("ActivateEnvironment");
            PinSet.instance.Activate();
		}
    }
}
