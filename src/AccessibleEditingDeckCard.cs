using System.Collections.Generic;

namespace Accessibility
{
    /// <summary>
    /// A card of a deck, read as its name and how many copies the deck holds.
    /// </summary>
    class AccessibleEditingDeckCard : AccessibleItem
    {
        private readonly CollectionDeckSlot m_slot;

        public AccessibleEditingDeckCard(AccessibleUI parent, CollectionDeckSlot slot)
        {
            m_slot = slot;
        }

        public override List<string> GetLines()
        {
            string cardName = GameDbf.Card.GetRecord(GameUtils.TranslateCardIdToDbId(m_slot.CardID)).Name.GetString();
            return new List<string> { LocalizationUtils.Format(LocalizationKey.UI_DECK_CARD, cardName, m_slot.Count) };
        }
    }
}
