// Stand-in for the game's achievement category list.
using Hearthstone.UI;

namespace Hearthstone.DataModels
{
    public class AchievementCategoryListDataModel
    {
        public DataModelList<AchievementCategoryDataModel> Categories { get; set; } = new DataModelList<AchievementCategoryDataModel>();
    }
}
