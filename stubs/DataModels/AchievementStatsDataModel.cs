// Stand-in for the game's achievement stats of a category or subcategory.

namespace Hearthstone.DataModels
{
    public class AchievementStatsDataModel
    {
        public int Points { get; set; }
        public int AvailablePoints { get; set; }
        public int CompletionPercentage { get; set; }
        public int CompletedAchievements { get; set; }
        public int TotalAchievements { get; set; }
    }
}
