// Stand-in for the game's achievement data model. CompletionDate is empty while incomplete.
using Hearthstone.Progression;

namespace Hearthstone.DataModels
{
    /// <summary>
    /// Holds settable properties only; Tier, MaxTier and Quota start at one.
    /// </summary>
    public class AchievementDataModel
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public AchievementManager.AchievementStatus Status { get; set; }
        public string CompletionDate { get; set; } = "";
        public int Points { get; set; }
        public int Tier { get; set; } = 1;
        public int MaxTier { get; set; } = 1;
        public int Progress { get; set; }
        public int Quota { get; set; } = 1;
        public string RewardSummary { get; set; } = "";
    }
}
