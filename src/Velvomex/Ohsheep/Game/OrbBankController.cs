/*
 * Keeps the orb bank: a running orb total and a bank level, both saved to the local database. The
 * constructor loads the per-wool-level reward table from game meta data, and Initialize restores
 * the saved total and level. AddOrbBank adds the current wool level's reward. GiveOrbCrackReward
 * pays the whole total as builder orbs, empties the bank and raises the level. The level
 * percentages come from data passed to AddBankLevelData. For levels without data, the percentage
 * is extended from the highest defined level. Each change to the total is sent out through
 * EventManager and then saved.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Velvomex.Ohsheep.Analytic;
using Velvomex.Ohsheep.Data;
using Velvomex.Ohsheep.Database;
using Velvomex.Ohsheep.Events;
using Velvomex.Ohsheep.Purchasing;
using Velvomex.Ohsheep.Sound;
using Velvomex.Ohsheep.Utils;


namespace Velvomex.Ohsheep.Game
{
    public class OrbBankController
    {
		/// <summary>
		/// Maps wool level to the orbs added by AddOrbBank; GetOrbBankRewardValue indexes it
		/// directly.
		/// </summary>
		private Dictionary<int, OrbBankRewardData> orbBankRewardDict;

		/// <summary>
		/// Bank level to its level data; filled only through AddBankLevelData, so it is empty until
		/// that is called.
		/// </summary>
		private Dictionary<int, BankLevelData> LevelDataDict;

        private Coroutine orbBankPurchaseCoroutine;

        private double orbBank;
        private int orbBankLevel = 1;
        /// <summary>
        /// Per-level percentage step beyond the highest defined level; each AddBankLevelData call
        /// replaces it with that data's factor.
        /// </summary>
        private float incrementFactor = 10f;
        private int orbBankMultiper = 1;
        private bool isOrbBankInteractable = true;

        public OrbBankController()
        {
			LevelDataDict = new Dictionary<int, BankLevelData>();
			// Reads GameController.SharedInstance, so the game controller and its meta data must
			// exist before this object is built.
			orbBankRewardDict = GameController.SharedInstance.gameMetaData.GetOrbBankRewardDict();
        }


        public double OrbBank { get { return orbBank; } }
        public int OrbBankLevel { get { return orbBankLevel; } }

        public bool IsOrbBankInteractable
        {
            get
            {
                return isOrbBankInteractable;
            }

            set
            {
                isOrbBankInteractable = value;
            }
        }

        private void OnEnable()
        {
            RegisterEvents();
        }

        private void OnDisable()
        {
            UnRegisterEvents();
        }

        private void RegisterEvents()
        {
            
        }

        void UnRegisterEvents()
        {
        }

        public void OrbBankMultiplier()
        {
        }
			
        public void Initialize()
        {
            LoadState();
        }

        public void OrbBankNotificationClosed()
        {
        }

        public void SaveState()
        {
            DatabaseManager.SetDouble("totalOrbs", orbBank);
            DatabaseManager.SetInt("orbBankLevel", orbBankLevel);
            DatabaseManager.Save();
        }

        void LoadState()
        {
			// Fallback chain: the stored "totalOrbs" value is used if present, otherwise the
			// integer under "orbBankValue", otherwise 0.
			double orbBankValue = DatabaseManager.GetInt("orbBankValue", 0);
            orbBank = DatabaseManager.GetDouble("totalOrbs", orbBankValue);
            orbBankLevel = DatabaseManager.GetInt("orbBankLevel", 1);
            UpdateUI();
        }

		public void AddOrbBank()
		{
            double orbReward = GetOrbBankRewardValue();
			// With the multiplier at 1 and a wool-level reward of 50, the bank grows by 50; the UI
			// update comes first, then the new total is saved.
			orbBank += orbReward * orbBankMultiper;
			UpdateUI();
			SaveState();
		}

		public void AddBankLevelData(BankLevelData data)
		{
			incrementFactor = data.incrementFactor;
			// A repeated level overwrites the earlier entry.
			LevelDataDict[data.level] = data;
		}

        public double GiveOrbCrackReward()
        {
            // The total is captured before OnOrbBankCrackSuccess sets it to 0, so the payout is
            // the full pre-crack amount.
            double reward = orbBank;
            GameController.SharedInstance.currencyController.AddReward(RewardType.builderOrbs, reward);
            OnOrbBankCrackSuccess();
            return reward;
        }

        private void OnOrbBankCrackSuccess()
        {
            orbBank = 0;
            // Cracking moves to the next level, and later percentages are looked up for the new
            // level.
            orbBankLevel++;
            UpdateUI();
            SaveState();
        }

        public int GetOrbBankLevelReward()
        {
            return GetOrbBankLevelRewardForLevel(orbBankLevel);
        }

        public int GetOrbBankLevelPercentReward()
        {
            return GetOrbBankLevelPercentRewardForLevel(orbBankLevel);
        }


        public int GetOrbBankLevelRewardForLevel(int level)
        {
            // orbBank is cast to float and the result is truncated, e.g. 250 orbs at 50% give 125,
            // and 3 orbs at 50% give 1.
            float reward = (float)orbBank * (GetOrbBankLevelPercentRewardForLevel(level) * 0.01f);
            return (int)reward;
        }

        public int GetOrbBankLevelPercentRewardForLevel(int level)
        {
			// The default of 2 applies only to level 0 when level 0 has no data.
			float orbBankLevelPercentReward = 2f;
			if(LevelDataDict.ContainsKey(level))
			{
				orbBankLevelPercentReward = LevelDataDict[level].rewardPercentage;
			}
			else if(level != 0)
			{
				// Needs at least one AddBankLevelData call first, because Max on an empty key set
				// throws InvalidOperationException.
				int maxDefinedLevel = LevelDataDict.Keys.Max();
				float maxDefinedLevelPercentage = LevelDataDict[maxDefinedLevel].rewardPercentage;
				int levelsAboveMaxDefined = level - maxDefinedLevel;

				// Example: highest defined level 5 at 30% with incrementFactor 10 gives level 7 =
				// 30 + 2 × 10 = 50. A missing level below the highest gets a negative step count
				// and a lower value.
				orbBankLevelPercentReward = maxDefinedLevelPercentage + levelsAboveMaxDefined * incrementFactor;
			}

			// Truncates toward zero, so a percentage of 12.9 becomes 12.
			return (int) orbBankLevelPercentReward;
        }

        void UpdateUI()
        {
            EventManager.DoUpdateOrbBank(orbBank);
        }

        public Dictionary<string, string> GetUserState()
        {
            Dictionary<string, string> userState = new Dictionary<string, string>();

            // These keys match the ones that SetServerState reads back.
            userState["OrbBank_Count"] = orbBank.ToString();
            userState["OrbBank_Level"] = orbBankLevel.ToString();

            return userState;
        }

        public static void SetServerState(Dictionary<string, string> updatedState)
        {
            // Writes only to the database and leaves any live instance's fields unchanged; the
            // values take effect at the next LoadState. Parse throws on text that is not a number.
            if (updatedState.ContainsKey("OrbBank_Count"))
            {
                double orbCount = Double.Parse(updatedState["OrbBank_Count"]);
                DatabaseManager.SetDouble("totalOrbs", orbCount);
            }

            if (updatedState.ContainsKey("OrbBank_Level"))
            {
                int orbLevel = Int32.Parse(updatedState["OrbBank_Level"]);
                DatabaseManager.SetInt("orbBankLevel", orbLevel);
            }
        }

        public void DisableOrbBank(string PID)
        {
        }

        public void EnableOrbBank(string PID)
        {
        }

        public IEnumerator ValidationExpiryTime()
        {
            yield return new WaitForSeconds(60);
            GameController.SharedInstance.piggyBankController.IsPiggyBankInteractable = true;
        }

        public double GetOrbBankRewardValue()
        {
            int currentWoolLevel = GameController.SharedInstance.levelProgressionController.WoolLevel;
            // The table must contain the current wool level, or the indexer throws
            // KeyNotFoundException.
            return orbBankRewardDict[currentWoolLevel].Reward;
        }

    }
}
