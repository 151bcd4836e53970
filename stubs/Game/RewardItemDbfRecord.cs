// Stand-in for the game's reward item record: a kind with an amount, a card or a deck template.
public class RewardItemDbfRecord : DbfRecord
{
    public Assets.RewardItem.RewardType RewardType { get; set; }
    public int Quantity { get; set; }
    public CardDbfRecord CardRecord { get; set; }
    public int DeckTemplateId { get; set; }
}
