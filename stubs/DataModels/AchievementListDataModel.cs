// Stand-in for the game's achievement list data model.
using Hearthstone.UI;

namespace Hearthstone.DataModels
{
    public class AchievementListDataModel
    {
        public DataModelList<AchievementDataModel> Achievements { get; set; } = new DataModelList<AchievementDataModel>();
    }
}
