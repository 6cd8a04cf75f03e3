/*
 * Checks the startup that the shared GameFixture runs once for the collection: PlayFab login,
 * launch analytics, the orb bank loading level data, prestige rewards of 500 on both screenshot
 * controllers and two ad bootup messages. A second launch with the login refused must still reach
 * the GameEnvironment scene and log the launch as not logged in. xUnit passes in the fixture.
 */
using PlayFab;
using Velvomex.Ohsheep.Game;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class StartTests
    {
        private readonly GameFixture fixture;

        public StartTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void StartReachesRunningGameControllerWithEachPartStarted()
        {
            GameController game = GameController.SharedInstance;
            Assert.True(PlayFabClientAPI.IsClientLoggedIn());
            // The startup log is captured once by the fixture and shared by every test here.
            Assert.Contains("Analytics: PlayfabGameLaunch isLoggedIn=True", fixture.StartOutput);
            Assert.Contains("Orb bank loaded", fixture.StartOutput);
            // The bank was handed the level data: level 5 is the last defined one.
            Assert.Equal(10, game.orbBankController.GetOrbBankLevelPercentRewardForLevel(5));
            Assert.Equal(500, game.mapScreenShotController.RewardValueOnPrestige);
            Assert.Equal(500, game.isoExpansionScreenShotController.RewardValueOnPrestige);
            Assert.Contains("AdsBootup status=FYB AdAvailable", fixture.StartOutput);
            Assert.Contains("AdsBootup status=Loaded", fixture.StartOutput);
        }

        [Fact]
        public void RefusedLoginStillReachesGameEnvironment()
        {
            Assert.Equal("GameEnvironment", fixture.RefusedLaunchScene);
            Assert.Contains("Analytics: PlayfabGameLaunch isLoggedIn=False", fixture.RefusedLaunchOutput);
        }
    }
}
