/*
 * Mutable holder that pairs a ResearchData with its current upgrade level and factor.
 */
using UnityEngine;
using Velvomex.Ohsheep.Data;

namespace Velvomex.Ohsheep.Researches
{
    public class ResearchModel
    {
        public int currentUpgradeLevel;
        public float currentUpgradefactor;
        public ResearchData researchData;

    }
}
