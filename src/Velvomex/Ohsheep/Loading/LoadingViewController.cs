using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using PlayFab;
using DG.Tweening;
using System;
using Velvomex.Ohsheep.Server;
using Velvomex.Ohsheep.Analytic;
using Velvomex.Ohsheep.Database;

namespace Velvomex.Ohsheep.Loading
{
    /// <summary>
    /// Waits for the server alone before switching scenes; scene progress only fills the bar.
    /// </summary>
    public class LoadingViewController : MonoBehaviour
    {
        public Image loadingImage;
        public Sprite androidSplash;
        public Sprite iOSSplash;
        public Sprite commonSplash;
        public Slider slider;

        AsyncOperation asyncSceneLoadingProgress;
        float serverProgress;
        float sceneProgress;
        bool sceneLoaded;

        // Use this for initialization
        IEnumerator Start()
        {
            //Let the platform get initialized first
            yield return null;

            PlayerWipeController.PlayerBackUpAndRestore();
#if UNITY_ANDROID
            loadingImage.sprite = androidSplash;
#elif UNITY_IOS
            loadingImage.sprite = iOSSplash;
#else
            loadingImage.sprite = commonSplash;
#endif
            //Clear progress bar
            slider.value = 0;

            //Reset Progress stats
            serverProgress = 0;
            sceneProgress = 0;
            sceneLoaded = false;

            DatabaseManager.SetTime("LastLogin", DateTime.Now);
            slider.gameObject.SetActive(true);

            //Start preloading the next scene so that it can switch seamlessly when the time comes
            StartCoroutine(PreLoadNextScene());

            ServerController.SharedInstance.Create(LoadingSuccessfull, LoadingFailed, UpdateServerProgress, this);
            DOTween.Init();

            DatabaseManager.SetTime("LastLogin", DateTime.Now);
        }

        void DeleteAllPMSKeys()
        {
        }

        // Update is called once per frame
        void Update()
        {
            //Working slidder
            slider.value = ((serverProgress * 0.5f) + (sceneProgress * 0.5f));

            //check if server and scene are done loading
            if (serverProgress == 1 && sceneLoaded == false)
            {
                // Set before switching so the launch event and activation happen only once, though
                // Update keeps running every frame.
                sceneLoaded = true;
                //Finally activate this scene
                LoadNextScene();
            }
        }

        void LoadingSuccessfull()
        {
            //Server loading done
            serverProgress = 1;
        }

        /// <summary>
        /// A failed connection still counts as finished, so the player is never stuck on this
        /// screen.
        /// </summary>
        void LoadingFailed()
        {
            //Even if loading failed, we are done
            serverProgress = 1;
        }

        /// <summary>
        /// Expects 0 to 100, for example 50 gives 0.5; only exactly 100 reaches the 1 that Update
        /// checks for.
        /// </summary>
        void UpdateServerProgress(float percentageCompleted)
        {
            //Server percentage progress updated.
            serverProgress = percentageCompleted / 100;
        }

        IEnumerator PreLoadNextScene()
        {
            //Start loading next scene
            asyncSceneLoadingProgress = SceneManager.LoadSceneAsync("GameEnvironment");
            //Don't allow the scene to be transitioned until we select exclusively
            asyncSceneLoadingProgress.allowSceneActivation = false;
            // With activation held back, Unity stops progress at 0.9 and isDone stays false until
            // activation is allowed, so this loop runs until the switch and the scene half of the
            // bar tops out at 0.45.
            while (!asyncSceneLoadingProgress.isDone)
            {
                sceneProgress = asyncSceneLoadingProgress.progress; //Update
                yield return null;
            }
        }

        void LoadNextScene()
        {
            // Reports whether login succeeded, since failure also leads here.
            AnalyticsController.SendplayfabGameLaunchAnalytics(PlayFabClientAPI.IsClientLoggedIn());
            asyncSceneLoadingProgress.allowSceneActivation = true;
        }

        private void OnDestroy()
        {
            Resources.UnloadUnusedAssets();
        }
    }
}
