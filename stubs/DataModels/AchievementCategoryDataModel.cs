// Stand-in for the game's achievement category data model.

namespace Hearthstone.DataModels
{
    public class AchievementCategoryDataModel
    {
        public string Name { get; set; }
        public AchievementStatsDataModel Stats { get; set; } = new AchievementStatsDataModel();
        public AchievementSubcategoryListDataModel Subcategories { get; set; } = new AchievementSubcategoryListDataModel();
    }
}
