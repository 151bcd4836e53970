// Stand-in for the game's achievement section data model.

namespace Hearthstone.DataModels
{
    public class AchievementSectionDataModel
    {
        public AchievementListDataModel Achievements { get; set; } = new AchievementListDataModel();
    }
}
