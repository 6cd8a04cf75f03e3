/*
 * Holds a static event telling listeners whether the screenshot follows a prestige.
 */
using UnityEngine;

namespace Velvomex.Ohsheep.Virality
{
    public class IsoExpansionScreenShotEvents : MonoBehaviour
    {
        public static ScreenShotUnityEvent ScreenShotEvent = new ScreenShotUnityEvent ();
    }
}
