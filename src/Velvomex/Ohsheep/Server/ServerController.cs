/*
 * Logs in to PlayFab with the device's unique identifier as the custom id, creating the account if
 * there is none, and reports the answer through the caller's callbacks.
 */
using System;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;

namespace Velvomex.Ohsheep.Server
{
    public class ServerController
    {
        public static readonly ServerController SharedInstance = new ServerController();

        /// <summary>
        /// Logs the player in with this device's id. Progress is reported in percent, 100 on success.
        /// </summary>
        public void Create(Action onSuccess, Action onFailure, Action<float> onProgress, MonoBehaviour runner)
        {
            LoginWithCustomIDRequest request = new LoginWithCustomIDRequest { CustomId = SystemInfo.deviceUniqueIdentifier, CreateAccount = true };
            PlayFabClientAPI.LoginWithCustomID(request, result =>
            {
                Debug.Log("Server: logged in");
                // Progress is reported before onSuccess, so a progress display reaches 100 first;
                // on failure no progress is reported at all.
                onProgress(100);
                onSuccess();
            }, error =>
            {
                Debug.Log("Server: login failed: " + error.ErrorMessage);
                onFailure();
            });
        }
    }
}
