// Stand-in for the game's reward item data model.

namespace Hearthstone.DataModels
{
    public class RewardItemDataModel
    {
        public int AssetId { get; set; }
        public RewardItemType ItemType { get; set; }
        public int Quantity { get; set; }
        public int DeckTemplateId { get; set; }
    }
}
