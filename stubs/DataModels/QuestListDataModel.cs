// Stand-in for the game's quest list data model.
using Hearthstone.UI;

namespace Hearthstone.DataModels
{
    public class QuestListDataModel
    {
        public DataModelList<QuestDataModel> Quests { get; set; } = new DataModelList<QuestDataModel>();
    }
}
