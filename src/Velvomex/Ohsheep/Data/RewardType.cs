/*
 * Which balance a reward adds to: TotalCash or BuilderOrbsKeyNew.
 */
namespace Velvomex.Ohsheep.Data
{
    public enum RewardType
    {
        Cash,
        builderOrbs
    }
}
