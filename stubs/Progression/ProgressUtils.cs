// Stand-in for the game's progression helpers.
namespace Hearthstone.Progression
{
    /// <summary>
    /// Both checks compare only against CLAIMED.
    /// </summary>
    public static class ProgressUtils
    {
        public static bool HasClaimedRewardTrackReward(RewardTrack.RewardStatus status)
        {
            return status == RewardTrack.RewardStatus.CLAIMED;
        }

        public static bool IsAchievementClaimed(AchievementManager.AchievementStatus status)
        {
            return status == AchievementManager.AchievementStatus.CLAIMED;
        }
    }
}
