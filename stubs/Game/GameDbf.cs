// Stand-in for the game's database: the tables the journal reads, filled by the host.
public static class GameDbf
{
    public static Dbf<RewardTrackDbfRecord> RewardTrack;
    public static Dbf<RewardItemDbfRecord> RewardItem;
    public static Dbf<DeckTemplateDbfRecord> DeckTemplate;
    public static Dbf<AchievementDbfRecord> Achievement;
    public static Dbf<CardDbfRecord> Card;

    public static void Reset()
    {
        RewardTrack = new Dbf<RewardTrackDbfRecord>();
        RewardItem = new Dbf<RewardItemDbfRecord>();
        DeckTemplate = new Dbf<DeckTemplateDbfRecord>();
        Achievement = new Dbf<AchievementDbfRecord>();
        Card = new Dbf<CardDbfRecord>();
    }
}
