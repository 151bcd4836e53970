// Stand-in for the game's deck being edited: its card slots.
using System.Collections.Generic;
using System.Linq;

public class CollectionDeck
{
    private List<CollectionDeckSlot> m_slots = new List<CollectionDeckSlot>();

    public void FillFromTemplateDeck(CollectionManager.TemplateDeck templateDeck)
    {
        m_slots = templateDeck.Cards.Select(card => new CollectionDeckSlot { CardID = card.Key, Count = card.Value }).ToList();
    }

    public List<CollectionDeckSlot> GetSlots()
    {
        return m_slots;
    }
}
