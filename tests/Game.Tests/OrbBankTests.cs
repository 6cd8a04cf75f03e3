/*
 * Checks the orb bank held by the shared GameController: deposits set by the wool level, the crack
 * that pays the bank into builder orbs and raises its level, the percent reward per level, and the
 * server-state round trip. Restarted builds and initializes a second controller from stored state,
 * so a test sees what survives a restart.
 */
using System;
using System.Collections.Generic;
using Velvomex.Ohsheep.Database;
using Velvomex.Ohsheep.Game;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class OrbBankTests
    {
        private readonly OrbBankController bank = GameController.SharedInstance.orbBankController;

        /// <summary>
        /// A new bank loading the stored state, as at the next start.
        /// </summary>
        private static OrbBankController Restarted()
        {
            OrbBankController restarted = new OrbBankController();
            restarted.Initialize();
            return restarted;
        }

        [Fact]
        public void DepositsThenCrackPayTheBankIntoBuilderOrbs()
        {
            // Wool level 3 deposits 30 each time.
            DatabaseManager.SetInt("WoolLevel", 3);
            double orbs = DatabaseManager.GetDouble("BuilderOrbsKeyNew", 0.0);
            // Two deposits of 30 add 60; a bank holding 15 would pay 75 on cracking.
            double expected = bank.OrbBank + 60;
            int level = bank.OrbBankLevel;
            bank.AddOrbBank();
            bank.AddOrbBank();
            Assert.Equal(expected, bank.GiveOrbCrackReward());
            Assert.Equal(orbs + expected, DatabaseManager.GetDouble("BuilderOrbsKeyNew", 0.0));
            Assert.Equal(0, bank.OrbBank);
            Assert.Equal(level + 1, bank.OrbBankLevel);
            // A fresh controller reading the same empty bank and raised level shows both were
            // stored, not only held in memory.
            OrbBankController restarted = Restarted();
            Assert.Equal(0, restarted.OrbBank);
            Assert.Equal(level + 1, restarted.OrbBankLevel);
        }

        [Fact]
        public void PercentRewardOfDefinedLaterAndZeroLevels()
        {
            Assert.Equal(4, bank.GetOrbBankLevelPercentRewardForLevel(2));
            // Past the last defined level (5 at 10 percent): 10 + 3 steps of 2.
            Assert.Equal(16, bank.GetOrbBankLevelPercentRewardForLevel(8));
            // Level 0 still gives 2 percent rather than nothing.
            Assert.Equal(2, bank.GetOrbBankLevelPercentRewardForLevel(0));
        }

        [Fact]
        public void ServerStateRoundTripsAndMalformedCountThrows()
        {
            OrbBankController.SetServerState(new Dictionary<string, string> { { "OrbBank_Count", "12.5" }, { "OrbBank_Level", "4" } });
            // The values come back as the same strings through a fresh controller, so they went
            // through storage.
            Dictionary<string, string> state = Restarted().GetUserState();
            Assert.Equal("12.5", state["OrbBank_Count"]);
            Assert.Equal("4", state["OrbBank_Level"]);
            // A count that is not a number throws FormatException rather than being skipped.
            Assert.Throws<FormatException>(() => OrbBankController.SetServerState(new Dictionary<string, string> { { "OrbBank_Count", "many" } }));
        }
    }
}
