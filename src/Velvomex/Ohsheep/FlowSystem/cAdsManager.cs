using System;
using System.Collections.Generic;

namespace Velvomex.Ohsheep.FlowSystem
{
    /// <summary>
    /// Shows a rewarded video through the first ad network that has one ready, and grants the reward
    /// that the show call was given once that network reports the video watched.
    /// </summary>
    public class cAdsManager
    {
        public List<IAdNetwork> adNetworks = new List<IAdNetwork>();
        private Action pendingReward;

        public void Initialize()
        {
            adNetworks.Add(new FyberController(this));
            adNetworks.Add(new MopubRewardedVideoController(this));
            foreach (IAdNetwork adNetwork in adNetworks)
            {
                adNetwork.Initialize();
            }
        }

        public bool ShowRewardedVideo(Action reward)
        {
            foreach (IAdNetwork adNetwork in adNetworks)
            {
                if (adNetwork.IsVideoAdAvailable())
                {
                    pendingReward = reward;
                    return adNetwork.ShowVideoAd();
                }
            }
            return false;
        }

        public void GiveRewardOnVideoSuccess()
        {
            Action reward = pendingReward;
            pendingReward = null;
            if (reward != null)
            {
                reward();
            }
        }
    }
}
