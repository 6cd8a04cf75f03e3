/*
 * Carries where a sign-in notification is placed.
 */
namespace Velvomex.Ohsheep.Notification
{
    public class GPSignInNotificationModel
    {
        public Placement placement;
    }
}
