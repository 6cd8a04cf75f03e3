/*
 * Starts Unity's Social sign-in for the local user and logs the answer.
 */
using UnityEngine;

namespace Velvomex.Ohsheep.Services
{
    public class ThirdPartyController
    {
        public void SignInUser()
        {
            Social.localUser.Authenticate(success => Debug.Log("Sign in answered: " + success));
        }
    }
}
