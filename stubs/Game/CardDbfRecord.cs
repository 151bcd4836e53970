// Stand-in for the game's card record.
public class CardDbfRecord : DbfRecord
{
    public string CardId { get; set; }
    public DbfLocValue Name { get; set; }
}
