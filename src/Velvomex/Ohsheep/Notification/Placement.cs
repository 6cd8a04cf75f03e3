/*
 * The two placements a GPSignInNotificationModel can carry.
 */
namespace Velvomex.Ohsheep.Notification
{
    public enum Placement
    {
        Start,
        InAppPurchase
    }
}
