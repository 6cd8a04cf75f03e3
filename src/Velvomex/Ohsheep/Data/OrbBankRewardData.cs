/*
 * One wool level's orb bank reward, read from the game's JSON.
 */
namespace Velvomex.Ohsheep.Data
{
    [System.Serializable]
    public class OrbBankRewardData
    {
        public double Reward;
    }
}
