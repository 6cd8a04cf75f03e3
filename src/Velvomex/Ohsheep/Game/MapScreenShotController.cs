/*
 * Holds the map screenshot and works out the cash reward for sharing it. Initialize subscribes to
 * the screenshot event and reads two config values: a percentage of the previous farm value and a
 * flat prestige amount. Missing keys leave both values at 0. The event handler records whether the
 * shot followed a prestige, and RewardValue uses that flag to pick the formula on every read.
 * SaveSprite stores the sprite and raises the share notification. AddReward clears the ready flag,
 * pays a positive reward as cash and always logs engagement.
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
using Velvomex.Ohsheep.Virality;

namespace Velvomex.Ohsheep.Game
{
    public class MapScreenShotController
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

        public double RewardValueOnPrestige { get { return rewardValueOnPrestige; } }
        public double RewardValue
        {
            get
            {
                // Recomputed on each read, so it follows the latest prestige flag and farm value;
                // rewardValue only caches the last result.
                if(didUserPrestiged)
                {
                    rewardValue = rewardValueOnPrestige;
                }
                else
                {
                    // For example, a previous farm value of 20000 and a percentage of 5 give 20000
                    // × 5 × 0.01 = 1000.
                    rewardValue = GameController.SharedInstance.levelProgressionController.GetPreviousFarmValue() * rewardPercentage * 0.01f;
                }
                return rewardValue;
            }
        }


        public MapScreenShotController()
        {
        }

        public void Initialize()
        {
            RegisterEvents();

            // Missing keys keep their default of 0, which makes RewardValue 0 on the matching
            // branch, so AddReward then pays nothing.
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
            MapScreenShotEvents.ScreenShotEvent.AddListener(HandleUpgradeEvent);
        }

        void UnregisterEvents()
        {
            MapScreenShotEvents.ScreenShotEvent.RemoveListener(HandleUpgradeEvent);
        }

        void HandleUpgradeEvent(bool isPrestige)
        {
            // Decides which branch RewardValue takes; the flag keeps its value until the next
            // screenshot event.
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
            screenShotSprite = value;
            // The sprite is stored first, so anything reacting to the share notification can read
            // it through ScreenShotSprite.
            FireScreenShotNotification();
        }

        public void AddReward()
        {
            // Cleared before the payout check, so the flag resets even when the reward is zero.
            isScreenShotReady = false;
            //Send Reward
            if (RewardValue > 0)
            {
                // RewardValue is read again here and recomputed; it gives the same amount as the
                // check above unless the flag or farm value change in between.
                GameController.SharedInstance.viewController.rewardViewController.AnimateReward(RewardValue, RewardType.Cash);
                SoundController.PlayRewardCollectionSound();
            }

            // send analytics
            int previousWoolLevel = GameController.SharedInstance.levelProgressionController.GetPreviousWoolLevel();
            // Engagement is logged on every call with the previous wool level, whether or not a
            // reward was paid.
            AnalyticsController.SendShareUIEngagementAnalytics(previousWoolLevel);
        }

        public void FireScreenShotNotification()
        {
            // Raises the share event and then records one UI impression for each call.
            EventManager.DoFireShareScreenShotNotification();
            AnalyticsController.SendShareUIImpressionsAnalytics();
        }
    }
}
