// Stand-in for the game's reward track data model: the player's place on a track.

namespace Hearthstone.DataModels
{
    public class RewardTrackDataModel
    {
        public int RewardTrackId { get; set; }
        public Assets.Global.RewardTrackType RewardTrackType { get; set; }
        public int Level { get; set; }
        public int Xp { get; set; }
        public int XpNeeded { get; set; }
    }
}
