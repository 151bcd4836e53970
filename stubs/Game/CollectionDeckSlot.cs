// Stand-in for the game's deck slot: a card id and how many copies.
public class CollectionDeckSlot
{
    public string CardID { get; set; }
    public int Count { get; set; }
}
