/*
 * Turns one reward item into a single spoken line, picked by the item's kind. Decks are named
 * through the deck template table, and hero skins and cards through the reward item table's card
 * record. Every other kind is spoken as its quantity and its lowercased kind name.
 */
using System.Collections.Generic;
using Hearthstone.DataModels;

namespace Accessibility
{
    /// <summary>
    /// A reward, read as its kind with the card or deck it gives, or with its amount.
    /// </summary>
    class AccessibleRewardItemDataModel : AccessibleItem
    {
        private readonly RewardItemDataModel m_data;

        public AccessibleRewardItemDataModel(AccessibleUI parent, RewardItemDataModel data)
        {
            m_data = data;
        }

        public RewardItemDataModel GetDataModel()
        {
            return m_data;
        }

        public override List<string> GetLines()
        {
            switch (m_data.ItemType)
            {
                case RewardItemType.DECK:
                    return new List<string> { LocalizationUtils.Format(LocalizationKey.UI_REWARD_ITEM_DECK, GameDbf.DeckTemplate.GetRecord(m_data.DeckTemplateId).Name.GetString()) };
                case RewardItemType.HERO_SKIN:
                    return new List<string> { LocalizationUtils.Format(LocalizationKey.UI_REWARD_ITEM_HERO_SKIN, GetCardName()) };
                case RewardItemType.CARD:
                    return new List<string> { LocalizationUtils.Format(LocalizationKey.UI_REWARD_ITEM_CARD, GetCardName()) };
                default:
                    // Example: a GOLD item with Quantity 100 reads "100 gold", through the "{0}
                    // {1}" text.
                    return new List<string> { LocalizationUtils.Format(LocalizationKey.UI_REWARD_ITEM_AMOUNT, m_data.Quantity, m_data.ItemType.ToString().ToLower()) };
            }
        }

        private string GetCardName()
        {
            // AssetId is looked up in the reward item table, not the card table; the name comes
            // from that record's CardRecord.
            return GameDbf.RewardItem.GetRecord(m_data.AssetId).CardRecord.Name.GetString();
        }
    }
}
