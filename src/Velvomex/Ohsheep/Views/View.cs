/*
 * Names of the views ViewController creates, one per view type.
 */
namespace Velvomex.Ohsheep.Views
{
    public enum View
    {
        IsoExpansionScreenShotView,
        TrophyCabnetRefs,
        GPSignInNotificationView
    }
}
