/*
 * Holds the game's shared UnityEvents as static fields, so every listener added anywhere hears
 * each call to the matching DoFire or DoUpdate method.
 */
using UnityEngine.Events;

namespace Velvomex.Ohsheep.Events
{
    /// <summary>
    /// Static game events, like MissionEvents; listeners stay until they remove themselves.
    /// </summary>
    public static class EventManager
    {
        public static UnityEvent AdClosedEvent = new UnityEvent();
        public static UnityEvent ShareScreenShotNotificationEvent = new UnityEvent();
        /// <summary>
        /// Each listener receives the orb bank value passed to DoUpdateOrbBank.
        /// </summary>
        public static UnityEvent<double> UpdateOrbBankEvent = new UnityEvent<double>();

        public static void DoFireAdClosedEvent()
        {
            AdClosedEvent.Invoke();
        }

        public static void DoFireShareScreenShotNotification()
        {
            ShareScreenShotNotificationEvent.Invoke();
        }

        public static void DoUpdateOrbBank(double orbBank)
        {
            UpdateOrbBankEvent.Invoke(orbBank);
        }
    }
}
