using System.Collections.Generic;

namespace AldaRix.GameEngine.Logic
{
    /// <summary>
    /// The Olympics hall's data shared by its views: the score of each rank, cleared when the hall closes.
    /// </summary>
    public static class OlympicsDataManage
    {
        public static Dictionary<int, int> RankScores = new Dictionary<int, int>();

        public static void Clear()
        {
            RankScores.Clear();
        }
    }
}
