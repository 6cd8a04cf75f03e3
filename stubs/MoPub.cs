// Stand-in for the MoPub ad SDK (MoPub, MoPubManager): the members MopubRewardedVideoController
// uses. Every answer comes on a later frame: a request loads, and a shown ad is shown, rewarded and
// closed. A test alone may set LoadError (the request fails with it) or CloseEarly.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class MoPub
{
    public static string LoadError;
    public static bool CloseEarly;
    private static HashSet<string> loadedAdUnits = new HashSet<string>();

    public static void loadRewardedVideoPluginsForAdUnits(string[] adUnitIds)
    {
    }

    public static void initializeRewardedVideo()
    {
    }

    public static void requestRewardedVideo(string adUnitId)
    {
        Engine.Later(() =>
        {
            if (LoadError == null)
            {
                loadedAdUnits.Add(adUnitId);
            }
            MoPubManager.AnswerRequest(adUnitId, LoadError);
        });
    }

    /// <summary>
    /// Plays the unit's loaded ad; with none loaded, nothing plays.
    /// </summary>
    public static void showRewardedVideo(string adUnitId)
    {
        if (loadedAdUnits.Remove(adUnitId))
        {
            Engine.Later(() => MoPubManager.PlayVideo(adUnitId, CloseEarly));
        }
    }
}

public class MoPubManager
{
    public static event Action<string> onRewardedVideoLoadedEvent;
    public static event Action<string> onRewardedVideoFailedEvent;
    public static event Action<string> onRewardedVideoShownEvent;
    public static event Action<string> onRewardedVideoClickedEvent;
    public static event Action<string> onRewardedVideoExpiredEvent;
    public static event Action<string> onRewardedVideoClosedEvent;
    public static event Action<RewardedVideoData> onRewardedVideoReceivedRewardEvent;

    public class RewardedVideoData
    {
    }

    internal static void AnswerRequest(string adUnitId, string error)
    {
        if (error == null)
        {
            onRewardedVideoLoadedEvent(adUnitId);
        }
        else
        {
            onRewardedVideoFailedEvent(error);
        }
    }

    internal static void PlayVideo(string adUnitId, bool closeEarly)
    {
        onRewardedVideoShownEvent(adUnitId);
        Engine.Later(() =>
        {
            if (!closeEarly)
            {
                onRewardedVideoReceivedRewardEvent(new RewardedVideoData());
            }
            onRewardedVideoClosedEvent(adUnitId);
        });
    }
}
