/*
 * One orb bank level's values, read from the JSON bankLevels array.
 */
namespace Velvomex.Ohsheep.Data
{
    [System.Serializable]
    public class BankLevelData
    {
        public int level;
        public float rewardPercentage;
        public float incrementFactor;
    }
}
