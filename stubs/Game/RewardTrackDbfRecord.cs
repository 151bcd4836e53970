// Stand-in for the game's reward track record.
using System.Collections.Generic;

public class RewardTrackDbfRecord : DbfRecord
{
    public DbfLocValue Name { get; set; }
    public int LevelCapSoft { get; set; }
    public List<RewardTrackLevelDbfRecord> Levels { get; set; } = new List<RewardTrackLevelDbfRecord>();
}
