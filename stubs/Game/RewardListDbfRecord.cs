// Stand-in for the game's reward list record: all of its items, or one of them when ChooseOne.
using System.Collections.Generic;

public class RewardListDbfRecord : DbfRecord
{
    public DbfLocValue Description { get; set; }
    public bool ChooseOne { get; set; }
    public List<RewardItemDbfRecord> RewardItems { get; set; } = new List<RewardItemDbfRecord>();
}
