/*
 * Serializable data record for one house, holding its index, level, slot, cost and capacity
 * figures, and world position.
 */
using UnityEngine;

namespace Velvomex.Ohsheep.Iso.House
{
    [System.Serializable]
    public class HouseModel
    {
        public int houseIndex;
        public int CurrentLevel;
        public int ReservedSlotsCount;
        public double UpdateCost;
        /// <summary>
        /// Research-adjusted values sit beside the base values rather than replacing them.
        /// </summary>
        public double UpdateCostAfterResearch;
        public double CurrentUtilization;
        public double MaxCapacity;
        public double MaxCapacityAfterResearch;
        public Vector3 WorldPosition;
    }
}
