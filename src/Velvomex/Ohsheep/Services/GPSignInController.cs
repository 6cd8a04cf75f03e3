/*
 * Stores 1 under GpSignInPermissionStatus when sign-in is denied, and saves at once.
 */
using Velvomex.Ohsheep.Database;

namespace Velvomex.Ohsheep.Services
{
    public class GPSignInController
    {
        private const int SignInPermissionDenied = 1;

        public void SetSignInPermissionDenied()
        {
            DatabaseManager.SetInt("GpSignInPermissionStatus", SignInPermissionDenied);
            DatabaseManager.Save();
        }
    }
}
