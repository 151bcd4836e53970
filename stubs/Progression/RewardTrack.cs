// Stand-in for the game's reward track: the player's place on it and what is claimed at each level.
// The premium side is a purchase: it stays locked unless a test's own call unlocks it.
using System.Collections.Generic;
using Hearthstone.DataModels;
using PegasusUtil;

namespace Hearthstone.Progression
{
    public class RewardTrack
    {
        public enum RewardStatus
        {
            UNCLAIMED,
            CLAIMED,
        }

        private readonly Dictionary<int, PlayerRewardTrackLevelState> m_levelStates = new Dictionary<int, PlayerRewardTrackLevelState>();
        private bool m_premiumRewardsUnlocked = false;

        public RewardTrack(RewardTrackDbfRecord asset, RewardTrackDataModel trackDataModel)
        {
            RewardTrackAsset = asset;
            TrackDataModel = trackDataModel;
        }

        public RewardTrackDbfRecord RewardTrackAsset { get; }

        public RewardTrackDataModel TrackDataModel { get; }

        public bool ArePremiumRewardsUnlocked()
        {
            return m_premiumRewardsUnlocked;
        }

        /// <summary>
        /// The purchase of the premium side. Only tests call it.
        /// </summary>
        public void UnlockPremiumRewards()
        {
            m_premiumRewardsUnlocked = true;
        }

        public PlayerRewardTrackLevelState GetPlayerRewardTrackLevelState(int level)
        {
            if (!m_levelStates.TryGetValue(level, out PlayerRewardTrackLevelState state))
            {
                RewardTrackLevelDbfRecord record = RewardTrackAsset.Levels.Find(l => l.Level == level);
                state = new PlayerRewardTrackLevelState { HasFreeRewardStatus = record?.FreeRewardListRecord != null };
                m_levelStates[level] = state;
            }
            return state;
        }

        /// <summary>
        /// A paid side counts only while the premium side is unlocked.
        /// </summary>
        public bool HasUnclaimedRewardsForLevel(RewardTrackLevelDbfRecord level)
        {
            PlayerRewardTrackLevelState state = GetPlayerRewardTrackLevelState(level.Level);
            return (level.FreeRewardListRecord != null && state.FreeRewardStatus != (int)RewardStatus.CLAIMED)
                || (m_premiumRewardsUnlocked && level.PaidRewardListRecord != null && state.PaidRewardStatus != (int)RewardStatus.CLAIMED);
        }

        /// <summary>
        /// Marks that side of that level claimed on the track with that id, which need not be this
        /// object, and acknowledges it through the manager. A paid side of a locked track is refused.
        /// </summary>
        public void ClaimReward(int rewardTrackId, int level, bool forPaidTrack, int chosenRewardAssetId = 0)
        {
            RewardTrack track = RewardTrackManager.Get().GetRewardTrackById(rewardTrackId);
            if (forPaidTrack && !track.ArePremiumRewardsUnlocked())
            {
                return;
            }

            PlayerRewardTrackLevelState state = track.GetPlayerRewardTrackLevelState(level);
            if (forPaidTrack)
            {
                state.PaidRewardStatus = (int)RewardStatus.CLAIMED;
            }
            else
            {
                state.FreeRewardStatus = (int)RewardStatus.CLAIMED;
            }
            RewardTrackManager.Get().AcknowledgeReward(rewardTrackId, level, forPaidTrack);
        }
    }
}
