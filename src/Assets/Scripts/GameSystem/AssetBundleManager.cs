using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Network;

namespace Com.Quavovel.Bowling.Data
{
    public class AssetBundleManager : MonoBehaviour
    {
        private static AssetBundleManager _Instance;
        static Dictionary<string, AssetBundleRef> dictAssetBundleRefs;
        /// <summary>
        /// Overall loading progress shared by every download. It starts just above zero, and each
        /// finished bundle adds 1/bundleCount, so from 0.0025 one bundle gives about 0.3358.
        /// </summary>
        float total = 0.0025f;
        /// <summary>
        /// This divisor for per-bundle progress has to match the number of URLs
        /// DownloadAssetBunbles loads; with 3 bundles, total ends at 1.0025.
        /// </summary>
        private const int bundleCount = 3;    //ALL GEAR | DATABASEAIEngine | BowlingDataURL
        AssetBaundleData assestBudleURL;
        /// <summary>
        /// When every bundle is already cached, one of these tips is picked at random and shown.
        /// </summary>
        string[] assetNameArray = { "Flick gently for best results...", "Throwing too hard will give you less time to aim...",
            "Upgrading your balls improves game play...", "Keep your balls recharged for best results..."};

        /// <summary>
        /// ShowAssetName cycles through these tips while at least one bundle still has to download.
        /// </summary>
        string[] assetNameFirstDownload = {"Flick gently for best results...", "Throwing too hard will give you less time to aim...",
            "Upgrading your balls improves game play...", "Keep your balls recharged for best results...","Change your hand from settings..."};
        /// <summary>
        /// Separates the base URL from the version, so "base?version:12" splits into "base" and 12.
        /// </summary>
        public const string VERSION_KEY = "?version:";

        /// <summary>
        /// Scales the live WWW progress inside each bundle's share. At 1, a bundle's bar moves
        /// through the full 1/bundleCount, and the end value is snapped to the full share either
        /// way.
        /// </summary>
        [Range(0f, 1f)]
        internal float progressWeightage_AssetBundle = 1f;

        void Start ()
        {
            total = 0.0025f;
            // Keeps the manager, and with it any running coroutines, across scene loads.
            DontDestroyOnLoad(this.gameObject);
        }

        public static AssetBundleManager Instance
        {
            get
            {
                // If the previous manager object was destroyed, Unity's null check makes this true
                // again and the dictionary is replaced, dropping every stored bundle reference.
                if (_Instance == null)
                {
                    _Instance = new GameObject(typeof(AssetBundleManager).Name).AddComponent<AssetBundleManager>();
                    dictAssetBundleRefs = new Dictionary<string, AssetBundleRef>();
                }
                return _Instance;
            }
        }

		/// <summary>
		/// Record of one loaded bundle together with the version and the full URL it was loaded
		/// from.
		/// </summary>
		private class AssetBundleRef
        {
            public int version;
            public AssetBundle assetBundle;
            public string url;
            public AssetBundleRef(int myversion, string strUrlIn, AssetBundle assetBundle)
            {
                version = myversion;
                url = strUrlIn;
                this.assetBundle = assetBundle;
            }
        }

        public AssetBundle  getAssetBundle(string assetKey)
        {
            
            // The key must be the full URL with its version suffix, as the download methods store
            // it. An unknown key returns null.
            AssetBundleRef currentBundleRef;
            dictAssetBundleRefs.TryGetValue(assetKey, out currentBundleRef);
            if (currentBundleRef != null)
            {
                return currentBundleRef.assetBundle;
            }
            else
            {
                Debug.Log(currentBundleRef + " is null !!!");
                return null;
            }
        }

        private void UnloadAllAssest()
        {
            // Releases the three bundles named in the dashboard data. Passing true to Unload also
            // destroys objects already loaded from them.
            assestBudleURL = DashboardManager.Instance.dashboardInfo.AssetBundleData;
            string aiDatabaseURL = assestBudleURL.AllGearsURL;
            Unload(aiDatabaseURL, true);
            aiDatabaseURL = assestBudleURL.AIURL;
            Unload(aiDatabaseURL, true);
            aiDatabaseURL = assestBudleURL.BowlingDataURL;
            Unload(aiDatabaseURL, true);
        }

        public IEnumerator DownloadAssetBunbles(UnityEngine.Events.UnityAction onComplete)
        {
            assestBudleURL = DashboardManager.Instance.dashboardInfo.AssetBundleData;
            string bowlingData = assestBudleURL.BowlingDataURL;
            string gearData = assestBudleURL.AllGearsURL;
            string aiDatabaseURL = assestBudleURL.AIURL;


            // Order matters: index 0 is the AI database, 1 is bowling data and 2 is gear, and the
            // AI set is built after index 1.
            string[] urlArray = { aiDatabaseURL, bowlingData, gearData };
            int assetCount = urlArray.Length;

            var bundleLoaded=0;

            // Only exact cached versions count, and the count decides whether a single random tip
            // or the cycling tips are shown.
            for (int x =0; x<assetCount; x++)
            {
                if(CheckBundleExist(urlArray[x]))
                {
                    bundleLoaded++;
                }
            }

            if(bundleLoaded==assetCount)
            {
                CanvasBowlingChamp.instance.ShowLoadingText(assetNameArray[UnityEngine.Random.Range(0,assetNameArray.Length)]);
            }
            else
            {
                ShowLoadingAssetName();
            }

            int totalBudleDowloaded = 0;

            for (int i = 0; i < assetCount; i++)
            {
                totalBudleDowloaded = i;
                // Bundles already in the dictionary from an earlier call are skipped without
                // downloading again.
                if (dictAssetBundleRefs.ContainsKey(urlArray[i]))
                {
                    total += 0;
                    continue;
                }

                yield return StartCoroutine(downloadAssetBundle(urlArray[i]));
                // A failed download stores nothing, so the loop stops here and onComplete is never
                // called; downloadAssetBundle has already opened the relaunch panel.
                if (!dictAssetBundleRefs.ContainsKey(urlArray[i]))
                {
                    yield break;
                }

				// This runs after the AI database and bowling data bundles are loaded, but only if
				// index 1 was downloaded in this call. If that bundle was already stored, the
				// continue above skips this step.
				if (i == 1)
                {
                    AIEngineDatabaseController.instance.GenerateAISet();
                }
            }

                onComplete();
        }

        void ShowLoadingAssetName()
        {
            // Stopping by name first keeps a single tip cycle running. The string form is needed
            // because StopCoroutine(string) only stops coroutines that were started by name.
            StopCoroutine("ShowAssetName");
            StartCoroutine("ShowAssetName");
        }

        /// <summary>
        /// Loops until it is stopped by name, as in stopInitialInvokes. Every 3 seconds it moves to
        /// the next of the five tips, wrapping from index 4 back to 0.
        /// </summary>
        IEnumerator ShowAssetName()
        {
            int iIndex = 0;
            while(true)
            {
                CanvasBowlingChamp.instance.ShowLoadingText(assetNameFirstDownload[iIndex]);
                yield return new WaitForSeconds(3f);
                if(iIndex < assetNameFirstDownload.Length-1)
                {
                    iIndex++;
                }
                else
                {
                    iIndex=0;
                }
            }
        }

        public int GetVersion(string url)
        {
            int verion = 0;

            Debug.LogError("Vesrion key " + url);

            // For "base?version:12", the index points at '?', the substring skips the 9-character
            // key and TryParse gives 12; a non-numeric tail gives 0. If the key is absent, IndexOf
            // returns -1, so the substring starts at index 8 and usually parses to 0, and a URL
            // shorter than 8 characters throws.
            int index = url.IndexOf(VERSION_KEY);
            string version = url.Substring(index +VERSION_KEY.Length , url.Length - index -VERSION_KEY.Length);
            int.TryParse(version, out verion);
            return verion;
        }

        public string GetAbsoluteURL(string url)
        {
            // Cuts everything from the key onward, so the cache sees one base URL whose version
            // number varies.
            if (url.Contains(VERSION_KEY))
            {
                int index = url.IndexOf(VERSION_KEY);
                return url.Substring(0, index );
            }
            else
            {
                return url;
            }

        }

        public IEnumerator downloadAssetBundle(string url)
        {
			int version = GetVersion(url);
            string absoluteURL = GetAbsoluteURL(url);
            
            while (!Caching.ready)
            {
                yield return null;
            }

			// Unity reuses the cached bundle when this base URL and version are already cached;
			// otherwise it downloads and caches the bundle.
			var _www_assest = WWW.LoadFromCacheOrDownload(absoluteURL
                , version);
			// This bundle's progress is added to the value total had at its start. From 0.3358,
			// with progress 0.5 and weight 1, total becomes 0.3358 + 0.5/3 ≈ 0.5025.
			float total_cache = total;


			CanvasBowlingChamp.instance.assetBundlePanel.SetActive (true);
			while (!_www_assest.isDone)
			{
				total = total_cache + (_www_assest.progress*progressWeightage_AssetBundle) /bundleCount;
				CanvasBowlingChamp.instance.ShowAssetBundleLoading(total);
                yield return new WaitForEndOfFrame();
            }

			// Total snaps to the full share even when the download failed; HandleAssetBundleError
			// then resets it.
			total = total_cache + 1f / (float)(bundleCount);
            
            if (_www_assest.error != null)
            {
                Debug.LogError("AssetBundle WWW error : " + _www_assest.error + " Path : " + url);
                HandleAssetBundleError();
                yield break;
            }

            // The bundle is stored under the full versioned URL, replacing any earlier entry for
            // that URL.
            if (!dictAssetBundleRefs.ContainsKey(url))
            {
                dictAssetBundleRefs.Add(url, new AssetBundleRef(version, url, _www_assest.assetBundle));
            }
            else
            {
                dictAssetBundleRefs[url] = new AssetBundleRef(version, url, _www_assest.assetBundle);
            }
            
            try
            {
                // The bundle was read from the request above before it is disposed here. A failure
                // while disposing is only logged.
                _www_assest.Dispose();
            }
            catch (Exception e)
            {
                Debug.LogError(string.Empty + e);
            }
		}

        /// <summary>
        /// Loads the single AI extension bundle without any progress UI, and onComplete runs only
        /// if the bundle was stored.
        /// </summary>
        public IEnumerator DownloadAIExtensionBundles(UnityEngine.Events.UnityAction onComplete)
        {
            assestBudleURL = DashboardManager.Instance.dashboardInfo.AssetBundleData;
            string aiextensionURL = assestBudleURL.AIExtensionURL;
            Debug.Log("aiextensionURL " + aiextensionURL);

            yield return StartCoroutine(DownloadAssetBundleInBackground(aiextensionURL));
            if (!dictAssetBundleRefs.ContainsKey(aiextensionURL))
            {
                yield break;
            }

            onComplete();
        }

        /// <summary>
        /// Follows the same cache and storage steps as downloadAssetBundle but shows no progress
        /// bar. A failure is only logged: no relaunch panel opens and total is left unchanged.
        /// </summary>
        IEnumerator DownloadAssetBundleInBackground(string url)
        {
            int version = GetVersion(url);
            string absoluteURL = GetAbsoluteURL(url);
            while (!Caching.ready)
            {
                yield return null;
            }
            Debug.Log("absoluteURL " + absoluteURL);
            Debug.Log("version " + version);

            var _www_assest = WWW.LoadFromCacheOrDownload(absoluteURL
                , version);

            // Wait for download to complete
            while (!_www_assest.isDone)
            {
                Debug.Log("progress " + _www_assest.progress);
                yield return new WaitForEndOfFrame();
            }

            if (_www_assest.error != null)
            {
                Debug.LogError("AssetBundle WWW error : " + _www_assest.error + " Path : " + url);
                yield break;
            }

            if (!dictAssetBundleRefs.ContainsKey(url))
            {
                dictAssetBundleRefs.Add(url, new AssetBundleRef(version, url, _www_assest.assetBundle));
            }
            else
            {
                dictAssetBundleRefs[url] = new AssetBundleRef(version, url, _www_assest.assetBundle);
            }

            try
            {
                Debug.Log("Disposing...");
                _www_assest.Dispose();
            }
            catch (Exception e)
            {
                Debug.LogError(string.Empty + e);
            }
        }

        private void HandleAssetBundleError()
        {
            // Progress is reset so that a retry starts the bar from its base value.
            total = 0.0025f;
            NetworkManager.instance.ReLaunchPanel("Got Stuck. Internet or system error. Please try again.");
        }

        /// <summary>
        /// Callers yield on this to stop the tip cycle and then wait until the end of the frame.
        /// </summary>
        public IEnumerator stopInitialInvokes()
        {
            StopCoroutine("ShowAssetName");
            yield return new WaitForEndOfFrame();
        }

        private bool CheckBundleExist(string url)
        {
            int version = GetVersion(url);
            string absoluteURL = GetAbsoluteURL(url);
            // Returns true only if this exact version is cached; another cached version of the
            // same base URL does not count.
            return Caching.IsVersionCached(absoluteURL, version);
        }

        public void Unload(string url, bool allObjects)
        {
            Debug.Log(url);
            AssetBundleRef currentBundleRef;
            // Unknown URLs are ignored. With allObjects set to true, objects already loaded from
            // the bundle are destroyed as well.
            if(dictAssetBundleRefs.TryGetValue(url, out currentBundleRef))
            {
                currentBundleRef.assetBundle.Unload(allObjects);
                currentBundleRef.assetBundle = null;
                dictAssetBundleRefs.Remove(url);
                Debug.Log("Key removed :" + url);
            }
        }
    }
}
