// Stand-in for the game's reward track manager: the account's tracks and the chosen event track.
// The host hears claim acknowledgements through RewardAcknowledged.
using System.Collections.Generic;
using System.Linq;

namespace Hearthstone.Progression
{
    /// <summary>
    /// Keeps the added tracks and looks them up by type or id: the first match wins, and null comes
    /// back when none matches. Choosing an event track also sets it on the current event, and claim
    /// acknowledgements reach whoever listens to RewardAcknowledged.
    /// </summary>
    public class RewardTrackManager
    {
        private static RewardTrackManager s_instance;
        private readonly List<RewardTrack> m_tracks = new List<RewardTrack>();
        private int m_activeEventTrackId = 0;

        public RewardTrackManager()
        {
            s_instance = this;
        }

        public static RewardTrackManager Get()
        {
            return s_instance;
        }

        /// <summary>
        /// Track id, level and whether the paid side was claimed.
        /// </summary>
        public event System.Action<int, int, bool> RewardAcknowledged;

        public void AddRewardTrack(RewardTrack track)
        {
            m_tracks.Add(track);
        }

        public RewardTrack GetRewardTrack(Assets.Global.RewardTrackType trackType)
        {
            return m_tracks.Find(track => track.TrackDataModel.RewardTrackType == trackType);
        }

        public RewardTrack GetRewardTrackById(int rewardTrackId)
        {
            return m_tracks.Find(track => track.TrackDataModel.RewardTrackId == rewardTrackId);
        }

        /// <summary>
        /// Null while no event track is chosen.
        /// </summary>
        public RewardTrack GetCurrentEventRewardTrack()
        {
            return GetRewardTrackById(m_activeEventTrackId);
        }

        public void SetActiveEventRewardTrack(int rewardTrackId)
        {
            m_activeEventTrackId = rewardTrackId;
            SpecialEventManager.Get().GetEventDataModelForCurrentEvent().ActiveTrackId = rewardTrackId;
        }

        public int GetApprenticeTrackLevel()
        {
            return GetRewardTrack(Assets.Global.RewardTrackType.APPRENTICE).TrackDataModel.Level;
        }

        public bool HasAnyUnclaimedApprenticeRewards()
        {
            RewardTrack track = GetRewardTrack(Assets.Global.RewardTrackType.APPRENTICE);
            return track.RewardTrackAsset.Levels.Any(level => level.Level <= track.TrackDataModel.Level && track.HasUnclaimedRewardsForLevel(level));
        }

        internal void AcknowledgeReward(int rewardTrackId, int level, bool forPaidTrack)
        {
            RewardAcknowledged?.Invoke(rewardTrackId, level, forPaidTrack);
        }
    }
}
