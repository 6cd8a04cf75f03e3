/*
 * Drives MoPub rewarded video for the single ad unit id taken from Configs, behind IAdNetwork. The
 * constructor subscribes handlers to MoPubManager's static events. On the first call across all
 * instances, Initialize loads the plugins for the unit, creates the availability dictionary, marks
 * the unit unavailable and initializes rewarded video; every call then requests an ad.
 * Availability lives in adAvailableDict: it is set true on load and false on failure, expiry and
 * close. A reward event only raises giveReward, and the close event pays through cAdsManager if
 * that flag is set, then clears it and asks for the next video.
 */
using Velvomex.Ohsheep.Analytic;
using Velvomex.Ohsheep.Events;
using Velvomex.Ohsheep.FlowSystem;
using Velvomex.Ohsheep.Game;
using Velvomex.Ohsheep.Utils;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MopubRewardedVideoController : IAdNetwork
{
    private cAdsManager adsManager;
    private AdState _videoAdState;
    /// <summary>
    /// Set by the reward event, then read and reset by the close event, so a reward is paid at most
    /// once per shown video and only if MoPub granted it before the close.
    /// </summary>
    private bool giveReward;

    /// <summary>
    /// Static, so the SDK setup in Initialize runs once per process even when several controllers
    /// are created.
    /// </summary>
    private static bool isMopubInitialized = false;


    /// <summary>
    /// Keyed by ad unit id; only the configured unit is ever written here.
    /// </summary>
    private Dictionary<string, bool> adAvailableDict;

    private string mopubRewardedVideoAdUnitId = Configs.MopubRewardedVideoAdUnitIDPhone;
    private float requestInterval = 10;

    internal MopubRewardedVideoController(cAdsManager adManager)
    {
        adsManager = adManager;
        RegisterCallbacks();
    }

    private AdState VideoAdState
    {
        get
        {
            return _videoAdState;
        }
        set
        {
            _videoAdState = value;
            GameController.SharedInstance.CustomDebugLog("VideoAdState Changed : " + _videoAdState.ToString());
        }
    }
    private void RegisterCallbacks()
    {
        MoPubManager.onRewardedVideoLoadedEvent += RewardedVideoLoadedEvent;
        MoPubManager.onRewardedVideoFailedEvent += RewardedVideoFailedEvent;
        MoPubManager.onRewardedVideoShownEvent += RewardedVideoShownEvent;
        MoPubManager.onRewardedVideoClickedEvent += RewardedVideoClickedEvent;
        MoPubManager.onRewardedVideoExpiredEvent += RewardedVideoExpiredEvent;
        MoPubManager.onRewardedVideoClosedEvent += RewardedVideoCloseEvent;
        MoPubManager.onRewardedVideoReceivedRewardEvent += RewardedVideoRecieveReward;
    }
    private void UnregisterCallbacks()
    {
        MoPubManager.onRewardedVideoLoadedEvent -= RewardedVideoLoadedEvent;
        MoPubManager.onRewardedVideoFailedEvent -= RewardedVideoFailedEvent;
        MoPubManager.onRewardedVideoShownEvent -= RewardedVideoShownEvent;
        MoPubManager.onRewardedVideoClickedEvent -= RewardedVideoClickedEvent;
        MoPubManager.onRewardedVideoExpiredEvent -= RewardedVideoExpiredEvent;
        MoPubManager.onRewardedVideoClosedEvent -= RewardedVideoCloseEvent;
        MoPubManager.onRewardedVideoReceivedRewardEvent -= RewardedVideoRecieveReward;
    }

    #region CallBacks

    private void RewardedVideoLoadedEvent(string adUnitId)
    {
        GameController.SharedInstance.CustomDebugLog("Mopub Rewarded : RewardedVideoLoadedEvent: " + adUnitId);
        AnalyticsController.SendAdsBootupAnalytics("Loaded");
        _videoAdState = AdState.Available;
        adAvailableDict[mopubRewardedVideoAdUnitId] = true;

    }

    private void RewardedVideoFailedEvent(string errorMsg)
    {
        GameController.SharedInstance.CustomDebugLog("Mopub Rewarded : RewardedVideoFailedEvent: " + errorMsg);
        _videoAdState = AdState.Error;
        adAvailableDict[mopubRewardedVideoAdUnitId] = false;
        // A failed load is requested again once requestInterval has passed, not at once.
        GameController.SharedInstance.StartCoroutine(RequestAfterInterval());
        AnalyticsController.SendAdsBootupAnalytics("Failed To Load");
    }

    private IEnumerator RequestAfterInterval()
    {
        yield return new WaitForSeconds(requestInterval);
        RequestRewardBasedVideo();
    }

    private void RewardedVideoShownEvent(string adUnitId)
    {
        AnalyticsController.SendAdsImpressionsAnalytics("Started");
        GameController.SharedInstance.CustomDebugLog("Mopub Rewarded : RewardedVideoShownEvent: " + adUnitId);
        // The shown event already marks the state Finished, and the close event sets it again.
        _videoAdState = AdState.Finished;
    }

    private void RewardedVideoClickedEvent(string adUnitId)
    {
        GameController.SharedInstance.CustomDebugLog("Mopub Rewarded : RewardedVideoClickedEvent: " + adUnitId);
    }

    private void RewardedVideoExpiredEvent(string adUnitId)
    {
        adAvailableDict[mopubRewardedVideoAdUnitId] = false;
        _videoAdState = AdState.Error;
        // An expired ad is requested again at once, unlike a failed load, which waits.
        RequestRewardBasedVideo();
        GameController.SharedInstance.CustomDebugLog("Mopub Rewarded : RewardedVideoExpiredEvent: " + adUnitId);
    }

    private void RewardedVideoCloseEvent(string adUnitId)
    {
        _videoAdState = AdState.Finished;
        EventManager.DoFireAdClosedEvent();
        // Reset whatever happened, so the next video starts without a reward pending.
        if (giveReward)
        {
            RewardCallBack();
        }
        giveReward = false;
        // The shown ad is spent, so availability drops here and a fresh request follows.
        adAvailableDict[mopubRewardedVideoAdUnitId] = false;
        RequestRewardBasedVideo();
        AnalyticsController.SendAdsImpressionsAnalytics("Closed");
        GameController.SharedInstance.CustomDebugLog("Mopub Rewarded : RewardedVideoCloseEvent: " + adUnitId);
    }

    private void RewardedVideoRecieveReward(MoPubManager.RewardedVideoData rewardedVideoData)
    {
        // Handle Received Reward
        giveReward = true;
        AnalyticsController.SendAdsImpressionsAnalytics("Rewarded");
        GameController.SharedInstance.CustomDebugLog("Mopub Rewarded : RewardedVideoRecieveReward: " + mopubRewardedVideoAdUnitId);
    }
    #endregion
    public void Initialize()
    {
        if (!isMopubInitialized)
        {
            GameController.SharedInstance.CustomDebugLog("Mopub Rewarded : Initialize: " + mopubRewardedVideoAdUnitId);
            isMopubInitialized = true;
            adAvailableDict = new Dictionary<string, bool>();
            MoPub.loadRewardedVideoPluginsForAdUnits(new string[] { mopubRewardedVideoAdUnitId });
            adAvailableDict[mopubRewardedVideoAdUnitId] = false;
            MoPub.initializeRewardedVideo();
        }
        // Runs on every call, including later ones that skip the one-time setup.
        RequestRewardBasedVideo();
    }
    public void RequestRewardBasedVideo()
    {
        // Sent with no spacing check; only the failure path waits requestInterval first.
        MoPub.requestRewardedVideo(mopubRewardedVideoAdUnitId);
        _videoAdState = AdState.Requested;
        GameController.SharedInstance.CustomDebugLog("Mopub Rewarded : RequestRewardBasedVideo");
    }

    public bool IsVideoAdAvailable()
    {
        // True only after a load event and before the next failure, expiry or close for the unit.
        return adAvailableDict.GetValue(mopubRewardedVideoAdUnitId);
    }

    public bool ShowVideoAd()
    {
        if (IsVideoAdAvailable())
        {
            MoPub.showRewardedVideo(mopubRewardedVideoAdUnitId);
            GameController.SharedInstance.CustomDebugLog("Mopub Rewarded : ShowVideoAd true");
            return true;
        }
        GameController.SharedInstance.CustomDebugLog("Mopub Rewarded : ShowVideoAd false");
        return false;
    }

    public void RewardCallBack()
    {
        adsManager.GiveRewardOnVideoSuccess();
        GameController.SharedInstance.CustomDebugLog("Mopub Rewarded : RewardCallBack");
    }

    public AdState GetVideoAdState()
    {
        return VideoAdState;
    }
}
