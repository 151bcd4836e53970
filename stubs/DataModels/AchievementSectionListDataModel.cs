// Stand-in for the game's achievement section list.
using Hearthstone.UI;

namespace Hearthstone.DataModels
{
    public class AchievementSectionListDataModel
    {
        public DataModelList<AchievementSectionDataModel> Sections { get; set; } = new DataModelList<AchievementSectionDataModel>();
    }
}
