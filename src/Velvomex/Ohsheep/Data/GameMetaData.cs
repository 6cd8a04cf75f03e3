/*
 * Reads the game's data from a JSON text asset through JsonUtility, and turns the orb bank reward
 * array into a lookup by wool level.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Velvomex.Ohsheep.Data
{
    /// <summary>
    /// The game's data, from Resources/GameMetaData.json.
    /// </summary>
    [System.Serializable]
    public class GameMetaData
    {
        /// <summary>
        /// One entry per wool level, from level 1.
        /// </summary>
        public OrbBankRewardData[] orbBankRewards;
        public BankLevelData[] bankLevels;

        public static GameMetaData Load()
        {
            return JsonUtility.FromJson<GameMetaData>(Resources.Load<TextAsset>("GameMetaData").text);
        }

        public Dictionary<int, OrbBankRewardData> GetOrbBankRewardDict()
        {
            Dictionary<int, OrbBankRewardData> orbBankRewardDict = new Dictionary<int, OrbBankRewardData>();
            // Keys start at 1, so with three entries level 1 maps to orbBankRewards[0] and level 3
            // to orbBankRewards[2]; an empty array gives an empty dictionary.
            for (int woolLevel = 1; woolLevel <= orbBankRewards.Length; woolLevel++)
            {
                orbBankRewardDict[woolLevel] = orbBankRewards[woolLevel - 1];
            }
            return orbBankRewardDict;
        }
    }
}
