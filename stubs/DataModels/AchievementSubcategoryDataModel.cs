// Stand-in for the game's achievement subcategory data model.

namespace Hearthstone.DataModels
{
    public class AchievementSubcategoryDataModel
    {
        public string Name { get; set; }
        public AchievementStatsDataModel Stats { get; set; } = new AchievementStatsDataModel();
        public AchievementSectionListDataModel Sections { get; set; } = new AchievementSectionListDataModel();
    }
}
