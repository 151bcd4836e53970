// Stand-in for the game's quest data model.
using static Assets.QuestPool;

namespace Hearthstone.DataModels
{
    /// <summary>
    /// Settable properties only, each starting at its default.
    /// </summary>
    public class QuestDataModel
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int Progress { get; set; }
        public int Quota { get; set; }
        public int RewardTrackXp { get; set; }
        public QuestPoolType PoolType { get; set; }
        public RewardTrackType RewardTrackType { get; set; }
        public bool IsChainQuest { get; set; }
    }
}
