// Stand-in for the game's collection: the cards the account owns and the template decks.
using System.Collections.Generic;

public class CollectionManager
{
    /// <summary>
    /// A premade deck: card ids and how many of each.
    /// </summary>
    public class TemplateDeck
    {
        public Dictionary<string, int> Cards { get; set; } = new Dictionary<string, int>();
    }

    private static CollectionManager s_instance;
    private readonly HashSet<string> m_ownedCards = new HashSet<string>();
    private readonly Dictionary<int, TemplateDeck> m_templateDecks = new Dictionary<int, TemplateDeck>();

    public CollectionManager()
    {
        s_instance = this;
    }

    public static CollectionManager Get()
    {
        return s_instance;
    }

    public void AddOwnedCard(string cardId)
    {
        m_ownedCards.Add(cardId);
    }

    public void AddTemplateDeck(int deckId, TemplateDeck deck)
    {
        m_templateDecks[deckId] = deck;
    }

    public bool IsCardOwned(string cardId)
    {
        return m_ownedCards.Contains(cardId);
    }

    public TemplateDeck GetTemplateDeck(int deckId)
    {
        return m_templateDecks[deckId];
    }
}
