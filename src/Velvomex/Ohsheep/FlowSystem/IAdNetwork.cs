/*
 * The calls an ad network answers; cAdsManager initializes each, checks IsVideoAdAvailable and
 * calls ShowVideoAd.
 */
namespace Velvomex.Ohsheep.FlowSystem
{
    public interface IAdNetwork
    {
        void Initialize();
        void RequestRewardBasedVideo();
        bool IsVideoAdAvailable();
        bool ShowVideoAd();
        void RewardCallBack();
        AdState GetVideoAdState();
    }
}
