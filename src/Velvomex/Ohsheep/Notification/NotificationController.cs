using System.Collections.Generic;

namespace Velvomex.Ohsheep.Notification
{
    public class NotificationController
    {
        /// <summary>
        /// The notifications still waiting for the player.
        /// </summary>
        public List<object> notifications = new List<object>();

        public void RemoveNotification(object notification)
        {
            notifications.Remove(notification);
        }
    }
}
