// Stand-in for the game's card id helpers, over the card table.
using System.Linq;

public static class GameUtils
{
    public static string TranslateDbIdToCardId(int dbId)
    {
        return GameDbf.Card.GetRecord(dbId)?.CardId;
    }

    public static int TranslateCardIdToDbId(string cardId)
    {
        return GameDbf.Card.GetRecords().First(card => card.CardId == cardId).ID;
    }
}
