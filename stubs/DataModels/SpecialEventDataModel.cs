// Stand-in for the game's special event data model.
using Hearthstone.UI;

namespace Hearthstone.DataModels
{
    public class SpecialEventDataModel
    {
        public string Name { get; set; }
        public string ChooseTrackPrompt { get; set; } = "";
        public int ActiveTrackId { get; set; }
        public DataModelList<int> RewardTracks { get; set; } = new DataModelList<int>();
    }
}
