// Stand-in for the game's achievement subcategory list.
using Hearthstone.UI;

namespace Hearthstone.DataModels
{
    public class AchievementSubcategoryListDataModel
    {
        public DataModelList<AchievementSubcategoryDataModel> Subcategories { get; set; } = new DataModelList<AchievementSubcategoryDataModel>();
    }
}
