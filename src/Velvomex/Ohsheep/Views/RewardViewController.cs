/*
 * Adds the reward straight to the stored balance through the shared CurrencyController.
 */
using UnityEngine;
using Velvomex.Ohsheep.Data;
using Velvomex.Ohsheep.Game;

namespace Velvomex.Ohsheep.Views
{
    public class RewardViewController : MonoBehaviour
    {
        public void AnimateReward(double amount, RewardType rewardType)
        {
            GameController.SharedInstance.currencyController.AddReward(rewardType, amount);
        }
    }
}
