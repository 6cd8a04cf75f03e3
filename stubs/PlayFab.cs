// Stand-in for the PlayFab client SDK (the game's server): the login that ServerController makes and
// the models that the game names. The answer comes on a later frame; the login succeeds unless a
// test sets RefuseLogin, as an unreachable service would refuse it.
using System;
using PlayFab.ClientModels;
using UnityEngine;

namespace PlayFab.SharedModels
{
    public class PlayFabResultCommon
    {
    }
}

namespace PlayFab.ClientModels
{
    public class UserDataRecord
    {
    }

    public class LoginWithCustomIDRequest
    {
        public string CustomId;
        public bool CreateAccount;
    }

    public class LoginResult : PlayFab.SharedModels.PlayFabResultCommon
    {
    }
}

namespace PlayFab
{
    public class PlayFabError
    {
        public string ErrorMessage;
    }

    public static class PlayFabClientAPI
    {
        public static bool RefuseLogin;
        private static bool isLoggedIn;

        public static bool IsClientLoggedIn()
        {
            return isLoggedIn;
        }

        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            Engine.Later(() =>
            {
                isLoggedIn = !RefuseLogin;
                if (isLoggedIn)
                {
                    resultCallback(new LoginResult());
                }
                else
                {
                    errorCallback(new PlayFabError { ErrorMessage = "The server could not be reached" });
                }
            });
        }
    }
}
