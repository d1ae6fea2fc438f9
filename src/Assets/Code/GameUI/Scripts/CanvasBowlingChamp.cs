/*
 * Keeps a single loading canvas alive across scene loads and fills its progress bar in three
 * stages: asset bundle, then gameplay scene, then default scene. Each stage adds to the progress
 * stored by the stage before it. ShowAssetBundleLoading has to run first, because it clears the
 * two later stage values.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Gameplay;

namespace Com.Quavovel.Bowling.GameUI
{
	public class CanvasBowlingChamp : MonoBehaviour
	{
		#region
		public static CanvasBowlingChamp instance;
		public GameObject assetBundlePanel;

		//Loading Bar for all Scenes
		public GameObject loadingBarParent;
		public Image loadingBar;
		public Text loadingText;

		float totalAssetBundleLoaded;
		float totalGameplaySceneLoaded;
		float defaultSceneLoaded;

		/// <summary>
		/// Share of the bar kept for the gameplay scene stage; defaultSceneLoadingPart keeps the
		/// same 0.1 for the last stage.
		/// </summary>
		float gameplaySceneloadingPart = 0.1f;
		float defaultSceneLoadingPart = 0.1f;
		#endregion

		void Awake(){
			if(instance == null){
				//Save this intance, when same instance loaded *becuase loaded assetbundle use DontDestroyOnLoad()*, destroy it.
				instance = this;
				DontDestroyOnLoad(this.gameObject);
			}
			else{
				DestroyImmediate(this.gameObject);
			}
			assetBundlePanel.SetActive(false);
		}

		public void Deactivate(){
			Destroy(this.gameObject);
		}

		public void ShowAssetBundleLoading(float thisTotal){
			totalGameplaySceneLoaded = defaultSceneLoaded = 0;
			totalAssetBundleLoaded = thisTotal;
			// The last 0.2 of the bar is held back for the two scene stages, so a bundle total of
			// 1 fills the bar to 0.8.
			loadingBar.fillAmount = totalAssetBundleLoaded - (gameplaySceneloadingPart + defaultSceneLoadingPart);
		}

		public void ShowGamePlaySceneLoading(float thisTotal){
			// Progress is divided by 10, so 0.5 gives 0.05; with a bundle total of 0.8 the bar
			// then fills to 0.8 + 0.05 - 0.1 = 0.75.
			totalGameplaySceneLoaded = (thisTotal / (gameplaySceneloadingPart * 100f));
			loadingBar.fillAmount = totalAssetBundleLoaded + totalGameplaySceneLoaded - defaultSceneLoadingPart;
		}

		public void ShowDefaultSceneLoading(float thisTotal){
			defaultSceneLoaded = (thisTotal / (defaultSceneLoadingPart * 100f));
			loadingBar.fillAmount = totalAssetBundleLoaded + gameplaySceneloadingPart + defaultSceneLoaded;
		}

		public void ShowLoadingText(string thisMessage){
			loadingText.text = thisMessage;
		}

		public void HideLoadingParent(){
			loadingBarParent.SetActive(false);
			loadingText.gameObject.SetActive(false);
		}
	}
}
