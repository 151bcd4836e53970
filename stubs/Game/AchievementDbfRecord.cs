// Stand-in for the game's achievement record.
public class AchievementDbfRecord : DbfRecord
{
    public RewardListDbfRecord RewardListRecord { get; set; }
}
