// Stand-in for the game's record of what the player claimed at one reward track level.
// The statuses hold Hearthstone.Progression.RewardTrack.RewardStatus values.
namespace PegasusUtil
{
    public class PlayerRewardTrackLevelState
    {
        public bool HasFreeRewardStatus { get; set; }
        public int FreeRewardStatus { get; set; }
        public int PaidRewardStatus { get; set; }
    }
}
