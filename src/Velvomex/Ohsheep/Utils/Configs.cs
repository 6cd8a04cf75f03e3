namespace Velvomex.Ohsheep.Utils
{
    /// <summary>
    /// The ad ids are placeholders; the virality settings use the "key=value;key=value" form.
    /// </summary>
    public static class Configs
    {
        public const string FyberAppID = "fyber-app-id";
        public const string FyberSecurityToken = "fyber-security-token";
        public const string FyberCurrencyId = "fyber-currency-id";
        public const string MopubRewardedVideoAdUnitIDPhone = "mopub-rewarded-video-ad-unit";
        public const string ViralityConfigs = "SS_ShareRewardPercent=5;SS_PrestigeShareReward=500";
    }
}
