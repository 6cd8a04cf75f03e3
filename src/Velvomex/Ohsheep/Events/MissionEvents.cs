/*
 * Declares UnityEvent types that pass a double to each listener, or a double and an int, and a
 * MonoBehaviour holding one static event of these types for each mission condition. Because the
 * fields are static and created at class load, any code can subscribe or invoke without a scene
 * instance, and listeners stay attached until removed.
 */
using UnityEngine;
using UnityEngine.Events;


namespace Velvomex.Ohsheep.Events
{
    /// <summary>
    /// Closes the generic UnityEvent over double so that it can be used as a concrete, non-generic
    /// type.
    /// </summary>
    public class MissionUnityEvent: UnityEvent<double>{}

    /// <summary>
    /// Every listener receives a count and a tier.
    /// </summary>
    public class MissionUnityEvent2: UnityEvent<double, int>{}


    public class MissionEvents : MonoBehaviour
    {
        public static MissionUnityEvent ProduceXSheepEvent = new MissionUnityEvent ();
        public static MissionUnityEvent XResearchesEvent = new MissionUnityEvent ();
        public static MissionUnityEvent EarnXCashPerSecondEvent = new MissionUnityEvent ();
        public static MissionUnityEvent FarmXSheepCapacityEvent = new MissionUnityEvent ();
        public static MissionUnityEvent ReachXWoolLevelEvent = new MissionUnityEvent ();
        public static MissionUnityEvent GetXDronesEvent = new MissionUnityEvent ();
        public static MissionUnityEvent XRuningSheepsEvent = new MissionUnityEvent ();
        public static MissionUnityEvent UseXBoostEvent = new MissionUnityEvent ();
        public static MissionUnityEvent ReachXShippingCapacityEvent = new MissionUnityEvent ();
        /// <summary>
        /// This is the only event of the two-argument type, so its listeners must take both a
        /// double and an int.
        /// </summary>
        public static MissionUnityEvent2 XResearchPerTierEvent = new MissionUnityEvent2 ();
        public static MissionUnityEvent XEpicResearchesEvent = new MissionUnityEvent ();
        public static MissionUnityEvent XAmountInBankEvent = new MissionUnityEvent ();
        public static MissionUnityEvent ReachXLifetimeEarningsEvent = new MissionUnityEvent ();
        public static MissionUnityEvent GetXSpiritWoolsEvent = new MissionUnityEvent ();
        public static MissionUnityEvent ReachXWoolSackValueEvent = new MissionUnityEvent ();



        /// <summary>
        /// Unlike the other events, this one carries no value.
        /// </summary>
        public static UnityEvent AllMissionCompleted = new UnityEvent ();
    }
}
