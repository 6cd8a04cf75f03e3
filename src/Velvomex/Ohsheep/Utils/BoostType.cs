/*
 * Names of the game's four kinds of boost.
 */
namespace Velvomex.Ohsheep.Utils
{
    public enum BoostType
    {
        DoubleCashForAds,
        RunningBonus,
        UnlimitedBirds,
        UnlimitedSheepForWool
    }
}
