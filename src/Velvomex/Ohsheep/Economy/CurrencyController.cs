using Velvomex.Ohsheep.Data;
using Velvomex.Ohsheep.Database;

namespace Velvomex.Ohsheep.Economy
{
    public class CurrencyController
    {
        /// <summary>
        /// Adds to the stored balance: cash under TotalCash, builder orbs under BuilderOrbsKeyNew.
        /// </summary>
        public void AddReward(RewardType rewardType, double amount)
        {
            string key = (rewardType == RewardType.Cash) ? "TotalCash" : "BuilderOrbsKeyNew";
            DatabaseManager.SetDouble(key, DatabaseManager.GetDouble(key, 0.0) + amount);
            DatabaseManager.Save();
        }
    }
}
