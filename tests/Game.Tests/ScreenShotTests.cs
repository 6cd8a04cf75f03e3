/*
 * Tests the map and iso expansion screenshot flows on the shared GameController. Saving a map
 * screenshot raises the share notification, and AddReward pays cash from the previous level's farm
 * total, or a flat prestige amount, logs a share engagement and plays a sound only while SFXKey is
 * on. xUnit builds a new instance per test, so the constructor resets level 4, a level-3 total of
 * 5000, sound on and prestige off before each one.
 */
using UnityEngine;
using UnityEngine.Events;
using Velvomex.Ohsheep.Database;
using Velvomex.Ohsheep.Events;
using Velvomex.Ohsheep.Game;
using Velvomex.Ohsheep.Views;
using Velvomex.Ohsheep.Virality;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class ScreenShotTests
    {
        private readonly GameController game = GameController.SharedInstance;

        public ScreenShotTests()
        {
            DatabaseManager.SetInt("WoolLevel", 4);
            DatabaseManager.SetDouble("TotalWoolByLevel3", 5000);
            DatabaseManager.SetInt("SFXKey", 1);
            // false leaves the controllers out of prestige mode; tests that switch it on switch it
            // back.
            MapScreenShotEvents.ScreenShotEvent.Invoke(false);
        }

        private static double Cash()
        {
            return DatabaseManager.GetDouble("TotalCash", 0.0);
        }

        [Fact]
        public void SharedMapScreenShotPaysPercentOfPreviousFarmValue()
        {
            bool heard = false;
            UnityAction listener = () => heard = true;
            EventManager.ShareScreenShotNotificationEvent.AddListener(listener);
            game.mapScreenShotController.SaveSprite(new Sprite());
            EventManager.ShareScreenShotNotificationEvent.RemoveListener(listener);
            Assert.True(heard);

            double cash = Cash();
            // Capture returns what AddReward logged, which the assertions search.
            string output = GameFixture.Capture(game.mapScreenShotController.AddReward);
            // WoolLevel is 4, so the reward comes from TotalWoolByLevel3: 5000 times 0.05 gives
            // 250, matching the logged woolLevel=3.
            Assert.Equal(cash + 250, Cash(), 3);
            Assert.Contains("AudioSource: played rewardCollectionClip", output);
            Assert.Contains("ShareUIEngagement woolLevel=3", output);
        }

        [Fact]
        public void AfterPrestigeShareRewardIsFlatAndSilentWithSoundOff()
        {
            // Prestige mode pays RewardValueOnPrestige, 500, in place of the percentage.
            MapScreenShotEvents.ScreenShotEvent.Invoke(true);
            DatabaseManager.SetInt("SFXKey", 0);
            double cash = Cash();
            string output = GameFixture.Capture(game.mapScreenShotController.AddReward);
            // Switched back before the assertions, so a failed assertion still leaves prestige off
            // for later tests.
            MapScreenShotEvents.ScreenShotEvent.Invoke(false);
            Assert.Equal(cash + 500, Cash());
            Assert.DoesNotContain("AudioSource", output);
        }

        [Fact]
        public void ZeroRewardPaysNothingYetUsesTheScreenShot()
        {
            // Level 1 makes the previous level 0, which has no stored total, so the reward is 0.
            DatabaseManager.SetInt("WoolLevel", 1);
            game.mapScreenShotController.IsScreenShotReady = true;
            double cash = Cash();
            string output = GameFixture.Capture(game.mapScreenShotController.AddReward);
            Assert.Equal(cash, Cash());
            // The screenshot counts as used even when nothing is paid.
            Assert.False(game.mapScreenShotController.IsScreenShotReady);
            Assert.Contains("ShareUIEngagement woolLevel=0", output);
        }

        [Fact]
        public void IsoScreenShotOpensItsViewAndSharingClosesIt()
        {
            Sprite sprite = new Sprite();
            game.isoExpansionScreenShotController.SaveSprite(sprite);
            // SaveSprite on the iso controller must put its view on top showing the same sprite
            // instance.
            IsoExpansionScreenShotView view = Assert.IsType<IsoExpansionScreenShotView>(game.viewController.CurrentView);
            Assert.Same(sprite, view.screenShotImage.sprite);
            double cash = Cash();
            view.OnPressShareBtn();
            Assert.NotSame(view, game.viewController.CurrentView);
            // Sharing from this view closes it without paying cash.
            Assert.Equal(cash, Cash());
        }
    }
}
