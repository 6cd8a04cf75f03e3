using UnityEngine;
using UnityEngine.Events;

namespace Velvomex.Ohsheep.Virality
{
    /// <summary>
    /// Every listener receives whether the screenshot follows a prestige.
    /// </summary>
    public class ScreenShotUnityEvent : UnityEvent<bool>{}

    public class MapScreenShotEvents : MonoBehaviour
    {
        public static ScreenShotUnityEvent ScreenShotEvent = new ScreenShotUnityEvent ();
    }
}
