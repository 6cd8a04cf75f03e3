/*
 * Holds the screenshot for the expansion share flow and the share rewards read from the virality
 * config. Initialize must run first: it subscribes to the screenshot event and reads the share
 * percentage and the prestige reward, and a missing key leaves that value at 0. SaveSprite stores
 * a sprite, then opens the share view and logs an impression. AddReward clears the ready flag and
 * pays RewardValue as cash only when it is above zero.
 */
using System.Collections.Generic;
using UnityEngine;
using Velvomex.Ohsheep.Analytic;
using Velvomex.Ohsheep.Data;
using Velvomex.Ohsheep.Database;
using Velvomex.Ohsheep.Events;
using Velvomex.Ohsheep.Game;
using Velvomex.Ohsheep.Interactable;
using Velvomex.Ohsheep.Sound;
using Velvomex.Ohsheep.Utils;
using Velvomex.Ohsheep.Views; 
using Velvomex.Ohsheep.Virality;

namespace Velvomex.Ohsheep.Game
{
    public class IsoExpansionScreenShotController
    {

        private Sprite screenShotSprite;

        private bool isScreenShotReady;

        /// <summary>
        /// on sharing, reward will be the percentage of farm output
        /// </summary>
        private float rewardPercentage;
        private double rewardValue;

        private double rewardValueOnPrestige;

        private bool didUserPrestiged;

        /// <summary>
        /// Flat amount from the "SS_PrestigeShareReward" config entry; it stays 0 until Initialize
        /// or SetPrestigeReward sets it.
        /// </summary>
        public double RewardValueOnPrestige { get { return rewardValueOnPrestige; } }
        public double RewardValue {
            get {
                return 0.0d;
            }
        }


        public IsoExpansionScreenShotController()
        {
        }

        public void Initialize()
        {
            RegisterEvents();

            // The config string is split into key/value pairs; each reward keeps 0 when its key is
            // absent, so a config without "SS_ShareRewardPercent" leaves the percentage at 0.
            Dictionary<string, string> viralityConfigMap = Utility.CustomStringtoDictionary(Configs.ViralityConfigs);

            float screenShotReward = 0.0f;

            if (viralityConfigMap.ContainsKey("SS_ShareRewardPercent"))
            {
                screenShotReward = Utility.toFloat(viralityConfigMap["SS_ShareRewardPercent"]);
            }
            SetRewardPercentage(screenShotReward);

            double prestigeReward = 0;
            if (viralityConfigMap.ContainsKey("SS_PrestigeShareReward"))
            {
                prestigeReward = Utility.toDouble(viralityConfigMap["SS_PrestigeShareReward"]);
            }
            SetPrestigeReward(prestigeReward);

        }


        void RegisterEvents()
        {
            IsoExpansionScreenShotEvents.ScreenShotEvent.AddListener(HandleUpgradeEvent);
        }

        void UnregisterEvents()
        {
            IsoExpansionScreenShotEvents.ScreenShotEvent.RemoveListener(HandleUpgradeEvent);
        }

        void HandleUpgradeEvent(bool isPrestige)
        {
            // Keeps the flag from the latest screenshot event; it is only overwritten by the next
            // event.
            didUserPrestiged = isPrestige;
        }
        public Sprite ScreenShotSprite
        {
            get
            {
                return screenShotSprite;
            }
        }

        public bool IsScreenShotReady
        {
            get
            {
                return isScreenShotReady;
            }
            set
            {
                isScreenShotReady = value;
            }
        }

        public void SetRewardPercentage(float percentage)
        {
            rewardPercentage = percentage;
        }

        public void SetPrestigeReward(double rewardValue)
        {
            rewardValueOnPrestige = rewardValue;
        }

        public void SaveSprite(Sprite value)
        {
            // The sprite is stored before the view is created, so ScreenShotSprite already returns
            // the new sprite when the view exists.
            screenShotSprite = value;
            FireScreenShotNotification();
        }

        public void AddReward()
        {
            // The ready flag is cleared before the reward check, so it resets even when nothing is
            // paid.
            isScreenShotReady = false;
            //Send Reward
            if (RewardValue > 0)
            {
                // Reached only for a positive RewardValue, so a zero reward plays no animation and
                // no sound.
                GameController.SharedInstance.viewController.rewardViewController.AnimateReward(RewardValue, RewardType.Cash);
                SoundController.PlayRewardCollectionSound();
            }
        }

        public void FireScreenShotNotification()
        {
            // show in game screen shot tweetview
            GameController.SharedInstance.viewController.CreateView(ViewController.GetViewModel(View.IsoExpansionScreenShotView, ViewTransition.BounceView, null, null, false));
            // The impression is logged after the view is requested, once per call, so each
            // SaveSprite counts one impression.
            AnalyticsController.SendShareUIImpressionsAnalytics();
        }
    }
}
