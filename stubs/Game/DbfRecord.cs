// Stand-in for the game's database record: every record has an ID.
public class DbfRecord
{
    public int ID { get; set; }
}
