/*
 * Wraps the Fyber rewarded video SDK behind IAdNetwork. Initialize starts the SDK with the
 * configured app id and token, subscribes to its static events and asks for a video. An offered
 * rewarded video is kept in rewardedVideoAd, which is what availability checks test. ShowVideoAd
 * starts that ad and clears it, and the finish event asks for the next one. Requests are spaced at
 * least requestInterval seconds apart, and a coroutine on the shared GameController sends a
 * deferred one. The nested callback object tracks playback and pays the reward through cAdsManager
 * when the ad closes finished.
 */
using Velvomex.Ohsheep.Analytic;
using Velvomex.Ohsheep.FlowSystem;
using Velvomex.Ohsheep.Game;
using Velvomex.Ohsheep.Utils;
using System.Collections;
using UnityEngine;

public class FyberController : IAdNetwork
{
    private cAdsManager adsManager;
    private FyberPlugin.Ad rewardedVideoAd;
    private RewardedVideoAdCallback rewardedVideoAdCallback;
    /// <summary>
    /// Set true while a rewarded video plays and false when it finishes; the nested callback class
    /// writes it as well as this class.
    /// </summary>
    internal bool showingAds;
    private AdState _videoAdState;

    private float timeSinceLastRequest = 0;

    private string fyberAppId = Configs.FyberAppID;
    private string fyberSecurityToken = Configs.FyberSecurityToken;
    private string fyberCurrencyId = Configs.FyberCurrencyId;
    /// <summary>
    /// Starts at -100 so the first request is never deferred: at Time.time 2, 2 - (-100) = 102,
    /// which is not below the 10 second interval.
    /// </summary>
    private float lastTimeRequested = -100;
    private float requestInterval = 10;
    internal FyberController(cAdsManager adManager)
    {
        adsManager = adManager;
    }
    /// <summary>
    /// Every assignment through this property is written to the debug log.
    /// </summary>
    private AdState VideoAdState
    {
        get
        {
            return _videoAdState;
        }
        set
        {
            _videoAdState = value;
            GameController.SharedInstance.DebugLog("VideoAdState Changed : " + _videoAdState.ToString());
        }
    }
    private void RegisterCallbacks()
    {
        FyberPlugin.FyberCallback.AdAvailable += FyberCallback_AdAvailable;
        FyberPlugin.FyberCallback.VideoCached += FyberCallback_OnVideoCached;
        FyberPlugin.FyberCallback.AdNotAvailable += FyberCallback_AdNotAvailable;
        FyberPlugin.FyberCallback.RequestFail += FyberCallback_RequestFail;
        FyberPlugin.FyberCallback.AdFinished += FyberCallback_AdFinished;
    }
    private void UnregisterCallbacks()
    {
        FyberPlugin.FyberCallback.AdAvailable -= FyberCallback_AdAvailable;
        FyberPlugin.FyberCallback.VideoCached -= FyberCallback_OnVideoCached;
        FyberPlugin.FyberCallback.AdNotAvailable -= FyberCallback_AdNotAvailable;
        FyberPlugin.FyberCallback.RequestFail -= FyberCallback_RequestFail;
        FyberPlugin.FyberCallback.AdFinished -= FyberCallback_AdFinished;
    }

    private void FyberCallback_AdFinished(FyberPlugin.AdResult result)
    {
        // Only a rewarded video clears the playing flag and triggers the next request; other
        // formats are just logged.
        if (result.AdFormat == FyberPlugin.AdFormat.REWARDED_VIDEO)
        {
            showingAds = false;
            VideoAdState = AdState.Finished;
            RequestRewardBasedVideo();
        }
        GameController.SharedInstance.DebugLog(string.Format("FyberCallback_AdFinished : {0}, {1}, {2}", result.AdFormat, result.Status, result.Message));
    }

    private void FyberCallback_RequestFail(FyberPlugin.RequestError error)
    {
        VideoAdState = AdState.Error;
        // The retry goes through the spacing logic, so a failure soon after a request is deferred
        // rather than resent at once.
        RequestRewardBasedVideo();
        GameController.SharedInstance.DebugLog("FyberCallback_RequestFail : " + error.Description);
        AnalyticsController.SendAdsBootupAnalytics("FYB Failed To Load");
    }

    private void FyberCallback_AdNotAvailable(FyberPlugin.AdFormat adFormat)
    {
        VideoAdState = AdState.NoFill;
        GameController.SharedInstance.DebugLog("FyberCallback_AdNotAvailable : " + adFormat);
        AnalyticsController.SendAdsBootupAnalytics("FYB AdNotAvailable");
    }

    private void FyberCallback_AdAvailable(FyberPlugin.Ad ad)
    {
        if (ad.AdFormat == FyberPlugin.AdFormat.REWARDED_VIDEO)
        {
            VideoAdState = AdState.Available;
            // Keeping the ad is what makes IsVideoAdAvailable true; the callback attached here is
            // the instance created in Initialize.
            rewardedVideoAd = ad;
            rewardedVideoAd.WithCallback(rewardedVideoAdCallback);
        }
        AnalyticsController.SendAdsBootupAnalytics("FYB AdAvailable");
        GameController.SharedInstance.DebugLog("FyberCallback_AdAvailable : " + ad.AdFormat);
    }

    private void FyberCallback_OnVideoCached(bool isVideoAvailable)
    {
        GameController.SharedInstance.DebugLog("FyberCallback_OnVideoCached : " + isVideoAvailable);
        AnalyticsController.SendAdsBootupAnalytics("FYB VideoCached");
    }

    public void Initialize()
    {
        FyberPlugin.Fyber.With(fyberAppId).WithSecurityToken(fyberSecurityToken).Start();
        RegisterCallbacks();
        rewardedVideoAdCallback = new RewardedVideoAdCallback(this);
        GameController.SharedInstance.DebugLog("Initialize");
        // Comes after the callback object is created, so an ad delivered in answer can be given it
        // in FyberCallback_AdAvailable.
        RequestRewardBasedVideo();
    }

    public void RequestRewardBasedVideo()
    {
        timeSinceLastRequest = Time.time - lastTimeRequested;
        // While an ad is held, no request is sent; the ad is replaced only after ShowVideoAd
        // clears it.
        if (IsVideoAdAvailable())
        {
            return;
        }
        // A request within requestInterval of the last one waits out the rest of it, so a failing
        // request is not asked again at once.
        if (timeSinceLastRequest < requestInterval)
        {
            // For example, with the last request at 5 s and a call at 8 s, 3 s have passed, so the
            // retry is scheduled 7 s later.
            GameController.SharedInstance.StartCoroutine(RequestAfter(requestInterval - timeSinceLastRequest));
            return;
        }
        lastTimeRequested = Time.time;
        VideoAdState = AdState.Requested;
        FyberPlugin.RewardedVideoRequester
            .Create()
            .NotifyUserOnCompletion(false)
            .Request();
        GameController.SharedInstance.DebugLog("RequestRewardBasedVideo");
    }

    private IEnumerator RequestAfter(float delay)
    {
        float requestedBefore = lastTimeRequested;
        yield return new WaitForSeconds(delay);
        // A request that went out while this one waited answers it too.
        if (lastTimeRequested == requestedBefore)
        {
            RequestRewardBasedVideo();
        }
    }

    public bool IsVideoAdAvailable()
    {
        return rewardedVideoAd != null;
    }

    public bool ShowVideoAd()
    {
        if (rewardedVideoAd != null)
        {
            rewardedVideoAd.Start();
            // Cleared at once so the same ad cannot be started twice; availability stays false
            // until the SDK offers a new ad.
            rewardedVideoAd = null;
            GameController.SharedInstance.DebugLog("ShowVideoAd true");
            return true;
        }
        GameController.SharedInstance.DebugLog("ShowVideoAd false");
        return false;
    }

    public void RewardCallBack()
    {
        adsManager.GiveRewardOnVideoSuccess();
        GameController.SharedInstance.DebugLog("RewardCallBack");
    }

    public AdState GetVideoAdState()
    {
        return VideoAdState;
    }

    /// <summary>
    /// Attached to each held ad; it reports start and close to analytics and keeps the controller's
    /// showingAds flag in step.
    /// </summary>
    internal class RewardedVideoAdCallback : FyberPlugin.AdCallback
    {
        private FyberController fyberController;
        public RewardedVideoAdCallback(FyberController controller)
        {
            fyberController = controller;
        }
        public void OnAdStarted(FyberPlugin.Ad ad)
        {
            if (ad.AdFormat == FyberPlugin.AdFormat.REWARDED_VIDEO)
            {
                AnalyticsController.SendAdsImpressionsAnalytics("FYB Started");
                fyberController.showingAds = true;
            }
        }

        public void OnAdFinished(FyberPlugin.AdResult result)
        {
            // The reward is paid only when the result message contains CLOSE_FINISHED; any other
            // close still resets showingAds and is logged as closed.
            if (result.Message.Contains("CLOSE_FINISHED"))
            {
                fyberController.RewardCallBack();
            }

            fyberController.showingAds = false;
            AnalyticsController.SendAdsImpressionsAnalytics("FYB Closed");
        }
    }
}
