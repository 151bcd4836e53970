// Stand-in for the game's record of one reward track level and its free and paid rewards.
public class RewardTrackLevelDbfRecord : DbfRecord
{
    public int RewardTrackId { get; set; }
    public int Level { get; set; }
    public int XpNeeded { get; set; }
    public RewardListDbfRecord FreeRewardListRecord { get; set; }
    public RewardListDbfRecord PaidRewardListRecord { get; set; }
}
