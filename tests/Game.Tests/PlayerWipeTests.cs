/*
 * Exercises the one-time player wipe run by PlayerWipeController.PlayerBackUpAndRestore. With the
 * PMSperformanceUrl marker set, the call is expected to keep a listed set of progress keys across
 * a full clear of PlayerPrefs, drop keys outside that list, delete the backup file and set the
 * done flag. A backup file left by a run that stopped before restoring must be enough to restore
 * on its own. Without marker or file, the call only sets the flag, and once the flag is set it
 * changes nothing. All tests share PlayerPrefs and the backup file path.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Velvomex.Ohsheep.Database;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class PlayerWipeTests
    {
        /// <summary>
        /// A fixed local time, so the value read back after the restore can be compared exactly
        /// with what was stored.
        /// </summary>
        private static readonly DateTime BoostTime = new DateTime(2026, 12, 1, 8, 30, 0, DateTimeKind.Local);
        /// <summary>
        /// Where the backup is written between clearing and restoring; every successful restore is
        /// expected to leave no file here.
        /// </summary>
        private static readonly string BackUpFile = Path.Combine(Application.persistentDataPath, "playerStateData", "PersistentPlayerState.txt");

        /// <summary>
        /// Clears PlayerPrefs first, so only these keys exist, then stores one value of each stored
        /// type plus mission and live-ops entries.
        /// </summary>
        private static void StoreProgress()
        {
            PlayerPrefs.DeleteAll();
            // The marker whose presence makes PlayerBackUpAndRestore perform the wipe.
            DatabaseManager.SetString("PMSperformanceUrl", "marker");
            DatabaseManager.SetInt("WoolLevel", 7);
            DatabaseManager.SetDouble("TotalCash", 1234.5);
            DatabaseManager.SetBool("isAppRated", true);
            DatabaseManager.SetTime("RunningBonusBoostTimePassedKey", BoostTime);
            DatabaseManager.SetBool("MissionAccomplishedIdKey3", true);
            DatabaseManager.SetDouble("MissionQuantityCollectedKey3", 42.5);
            DatabaseManager.SetString("LiveOpsJsonData", "{\"event\":1,\"tier\":2}");
            // Not among the kept keys, so a wipe is expected to lose it.
            DatabaseManager.SetString("UnlistedKey", "lost");
        }

        private static void AssertProgressRestored()
        {
            Assert.Equal(7, DatabaseManager.GetInt("WoolLevel", 1));
            Assert.Equal(1234.5, DatabaseManager.GetDouble("TotalCash", 0.0));
            Assert.True(DatabaseManager.GetBool("isAppRated", false));
            Assert.Equal(BoostTime, DatabaseManager.GetTime("RunningBonusBoostTimePassedKey", DateTime.MinValue));
            Assert.True(DatabaseManager.GetBool("MissionAccomplishedIdKey3", false));
            Assert.Equal(42.5, DatabaseManager.GetDouble("MissionQuantityCollectedKey3", 0.0));
            Assert.Equal("{\"event\":1,\"tier\":2}", DatabaseManager.GetString("LiveOpsJsonData", null));
            // Never stored, yet -1 is expected rather than the default 0, so the restore writes
            // this value itself.
            Assert.Equal(-1, DatabaseManager.GetInt("GpSignInNotificationShownLevelKey", 0));
            Assert.False(DatabaseManager.HasKey("UnlistedKey"));
            Assert.False(File.Exists(BackUpFile));
            Assert.True(PlayerWipeController.IsPlayerAlreadyWipedOut());
        }

        [Fact]
        public void MarkerBacksUpClearsAndRestoresTheListedProgress()
        {
            StoreProgress();
            PlayerWipeController.PlayerBackUpAndRestore();
            AssertProgressRestored();
            // The marker is checked through HasPMSKey and must be gone after the wipe.
            Assert.False(DatabaseManager.HasPMSKey("PMSperformanceUrl"));
        }

        [Fact]
        public void BackUpFileAloneRestoresTheProgress()
        {
            // A device set to Swedish writes decimal commas and a minus sign of its own.
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("sv-SE");
            try
            {
                StoreProgress();
                // The first run wipes and restores and removes the marker.
                PlayerWipeController.PlayerBackUpAndRestore();
                // The file and the cleared preferences that a run stopped before restoring leaves.
                PlayerWipeController.SaveBackUpToPersistantPath();
                PlayerPrefs.DeleteAll();
                // No marker and no done flag remain after DeleteAll, so only the file can supply
                // the progress here.
                PlayerWipeController.PlayerBackUpAndRestore();
                AssertProgressRestored();
            }
            finally
            {
                // Restored in finally so later tests in the collection do not run under Swedish
                // formatting.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void NeitherMarkerNorFileOnlyMarksDone()
        {
            PlayerPrefs.DeleteAll();
            DatabaseManager.SetString("UnlistedKey", "kept");
            // No marker and no file, so existing keys must stay untouched.
            PlayerWipeController.PlayerBackUpAndRestore();
            Assert.True(PlayerWipeController.IsPlayerAlreadyWipedOut());
            Assert.Equal("kept", DatabaseManager.GetString("UnlistedKey", null));
        }

        [Fact]
        public void OnceDoneNothingChanges()
        {
            StoreProgress();
            // With the done flag already set, the call must skip all work: the unlisted key, the
            // marker and the absent file all stay as they were.
            DatabaseManager.SetBool("PlayerStateWipedOut", true);
            PlayerWipeController.PlayerBackUpAndRestore();
            Assert.Equal("lost", DatabaseManager.GetString("UnlistedKey", null));
            Assert.True(DatabaseManager.HasPMSKey("PMSperformanceUrl"));
            Assert.False(File.Exists(BackUpFile));
        }
    }
}
