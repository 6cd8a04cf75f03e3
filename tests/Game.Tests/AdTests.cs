/*
 * Exercises the game's rewarded-video ads through the shared GameController's ads manager and its
 * two networks, steered by static switches on Fyber and MoPub that each test sets before acting.
 * The constructor clears those switches, requests a video on both and waits for them, so a test
 * normally starts with both networks holding one. Tests then advance the frame loop with
 * GameFixture.RunFrames and check the stored TotalCash figure and the printed console text.
 */
using System;
using FyberPlugin;
using Velvomex.Ohsheep.Data;
using Velvomex.Ohsheep.Database;
using Velvomex.Ohsheep.FlowSystem;
using Velvomex.Ohsheep.Game;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The Game collection shares the one GameFixture run, so each test sees whatever earlier tests
    /// left in static state and storage.
    /// </summary>
    [Collection("Game")]
    public class AdTests
    {
        private readonly cAdsManager ads = GameController.SharedInstance.adsManager;
        private readonly IAdNetwork fyber;
        private readonly IAdNetwork mopub;
        /// <summary>
        /// The reward a finished video pays: 100 cash, which the tests read back as a rise in
        /// TotalCash.
        /// </summary>
        private readonly Action reward = () => GameController.SharedInstance.currencyController.AddReward(RewardType.Cash, 100);

        /// <summary>
        /// Both networks answer normally again and hold a video.
        /// </summary>
        public AdTests()
        {
            fyber = ads.adNetworks[0];
            mopub = ads.adNetworks[1];
            Fyber.NoFill = false;
            Fyber.RequestFails = false;
            Fyber.CloseEarly = false;
            MoPub.LoadError = null;
            MoPub.CloseEarly = false;
            fyber.RequestRewardBasedVideo();
            mopub.RequestRewardBasedVideo();
            // Fyber's request may wait out its interval first.
            for (int frame = 0; frame < 400 && !(fyber.IsVideoAdAvailable() && mopub.IsVideoAdAvailable()); frame++)
            {
                // 400 frames at 1/30 second each are about 13 seconds, more than Fyber's
                // ten-second interval; the loop ends as soon as both networks hold a video.
                GameFixture.RunFrames(1);
            }
        }

        private static double Cash()
        {
            return DatabaseManager.GetDouble("TotalCash", 0.0);
        }

        /// <summary>
        /// What a request and the two seconds after it printed.
        /// </summary>
        private static string RequestForTwoSeconds(IAdNetwork network)
        {
            return GameFixture.Capture(() =>
            {
                network.RequestRewardBasedVideo();
                // 60 frames at 1/30 second each make the two seconds; the caller counts messages
                // in the returned text.
                GameFixture.RunFrames(60);
            });
        }

        [Fact]
        public void WatchedVideoPaysOnceThroughEachNetwork()
        {
            double cash = Cash();
            // Fyber's next request finds no video, so the second show goes through MoPub.
            Fyber.NoFill = true;
            Assert.True(ads.ShowRewardedVideo(reward));
            Assert.False(fyber.IsVideoAdAvailable());
            // Three frames give the shown video time to close and pay before cash is read.
            GameFixture.RunFrames(3);
            Assert.Equal(cash + 100, Cash());

            Assert.True(ads.ShowRewardedVideo(reward));
            // The second show may pay later than the first, so this waits up to 10 frames for cash
            // to move past the first reward.
            for (int frame = 0; frame < 10 && Cash() == cash + 100; frame++)
            {
                GameFixture.RunFrames(1);
            }
            Assert.Equal(cash + 200, Cash());
            // With Fyber empty and MoPub's video used, the show is refused; MoPub reloads a frame
            // later, and the unchanged cash after three more frames shows each video paid once.
            Assert.False(ads.ShowRewardedVideo(reward));
            GameFixture.RunFrames(1);
            Assert.True(mopub.IsVideoAdAvailable());
            GameFixture.RunFrames(3);
            Assert.Equal(cash + 200, Cash());
        }

        [Fact]
        public void VideoClosedEarlyPaysNothing()
        {
            double cash = Cash();
            Fyber.NoFill = true;
            Fyber.CloseEarly = true;
            MoPub.CloseEarly = true;
            Assert.True(ads.ShowRewardedVideo(reward));
            GameFixture.RunFrames(3);
            Assert.True(ads.ShowRewardedVideo(reward));
            GameFixture.RunFrames(3);
            // Both shows started, yet closing early on either network paid nothing.
            Assert.Equal(cash, Cash());
        }

        [Fact]
        public void NoFillLeavesNoVideoAndFailedLoadIsAskedForAgain()
        {
            Fyber.NoFill = true;
            ads.ShowRewardedVideo(() => { });
            GameFixture.RunFrames(310);
            Fyber.NoFill = false;
            // About 10 seconds at 310 frames each; lifting NoFill alone brings no new video, and
            // Fyber stays in the NoFill state.
            GameFixture.RunFrames(310);
            Assert.Equal(AdState.NoFill, fyber.GetVideoAdState());
            Assert.False(fyber.IsVideoAdAvailable());

            // While requests fail, Fyber asks again once its ten-second interval has passed.
            Fyber.RequestFails = true;
            // Splitting on a message gives one more piece than its count, so 2 means exactly one
            // failed load in two seconds, well inside the ten-second retry interval.
            Assert.Equal(2, RequestForTwoSeconds(fyber).Split("FYB Failed To Load").Length);
            Assert.False(fyber.IsVideoAdAvailable());
            Fyber.RequestFails = false;
            GameFixture.RunFrames(300);
            Assert.True(fyber.IsVideoAdAvailable());

            MoPub.LoadError = "NO_FILL";
            // MoPub prints its failure as status=Failed To Load; again exactly one appears in two
            // seconds.
            Assert.Equal(2, RequestForTwoSeconds(mopub).Split("status=Failed To Load").Length);
            Assert.False(mopub.IsVideoAdAvailable());
            MoPub.LoadError = null;
            GameFixture.RunFrames(300);
            Assert.True(mopub.IsVideoAdAvailable());
        }
    }
}
