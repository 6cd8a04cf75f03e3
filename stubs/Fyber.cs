// Stand-in for the Fyber ad SDK (FyberPlugin): the members FyberController uses. Every answer comes
// on a later frame: a request fills, and a started ad plays to its end (OnAdStarted, then
// OnAdFinished and AdFinished with CLOSE_FINISHED). A test alone may set NoFill, RequestFails or CloseEarly.
using System;
using UnityEngine;

namespace FyberPlugin
{
    public enum AdFormat
    {
        REWARDED_VIDEO
    }

    public class RequestError
    {
        public string Description;
    }

    public class AdResult
    {
        public AdFormat AdFormat;
        public string Status;
        public string Message;
    }

    public interface AdCallback
    {
        void OnAdStarted(Ad ad);
        void OnAdFinished(AdResult result);
    }

    public class Fyber
    {
        public static bool NoFill;
        public static bool RequestFails;
        public static bool CloseEarly;

        public static Fyber With(string appId)
        {
            return new Fyber();
        }

        public Fyber WithSecurityToken(string securityToken)
        {
            return this;
        }

        /// <summary>
        /// With, WithSecurityToken and Start here ignore the app id and token and set nothing up,
        /// where the real Fyber SDK starts its session with them; requests in this stub answer the
        /// same either way.
        /// </summary>
        public void Start()
        {
        }
    }

    public static class FyberCallback
    {
        public static event Action<Ad> AdAvailable;
        public static event Action<bool> VideoCached;
        public static event Action<AdFormat> AdNotAvailable;
        public static event Action<RequestError> RequestFail;
        public static event Action<AdResult> AdFinished;

        internal static void AnswerRequest()
        {
            if (Fyber.RequestFails)
            {
                RequestFail(new RequestError { Description = "The request failed" });
            }
            else if (Fyber.NoFill)
            {
                AdNotAvailable(AdFormat.REWARDED_VIDEO);
            }
            else
            {
                AdAvailable(new Ad());
                VideoCached(true);
            }
        }

        internal static void Finish(AdResult result)
        {
            AdFinished(result);
        }
    }

    public class RewardedVideoRequester
    {
        public static RewardedVideoRequester Create()
        {
            return new RewardedVideoRequester();
        }

        public RewardedVideoRequester NotifyUserOnCompletion(bool notifyUser)
        {
            return this;
        }

        public void Request()
        {
            Engine.Later(FyberCallback.AnswerRequest);
        }
    }

    public class Ad
    {
        public AdFormat AdFormat = AdFormat.REWARDED_VIDEO;
        private AdCallback callback;

        public Ad WithCallback(AdCallback adCallback)
        {
            callback = adCallback;
            return this;
        }

        public void Start()
        {
            Engine.Later(() =>
            {
                callback.OnAdStarted(this);
                Engine.Later(() =>
                {
                    AdResult result = new AdResult { AdFormat = AdFormat, Status = "OK", Message = Fyber.CloseEarly ? "CLOSE_ABORTED" : "CLOSE_FINISHED" };
                    callback.OnAdFinished(result);
                    FyberCallback.Finish(result);
                });
            });
        }
    }
}
