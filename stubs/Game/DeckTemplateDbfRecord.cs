// Stand-in for the game's deck template record.
public class DeckTemplateDbfRecord : DbfRecord
{
    public int DeckId { get; set; }
    public DbfLocValue Name { get; set; }
}
