using Velvomex.Ohsheep.Database;

namespace Velvomex.Ohsheep.Game
{
    public class LevelProgressionController
    {
        public int WoolLevel
        {
            get { return DatabaseManager.GetInt("WoolLevel", 1); }
        }

        public int GetPreviousWoolLevel()
        {
            return WoolLevel - 1;
        }

        /// <summary>
        /// The wool the farm made at the previous level.
        /// </summary>
        public double GetPreviousFarmValue()
        {
            return DatabaseManager.GetDouble("TotalWoolByLevel" + GetPreviousWoolLevel(), 0.0);
        }
    }
}
