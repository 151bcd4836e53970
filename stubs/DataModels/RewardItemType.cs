// Stand-in for the game's reward item kinds as data models show them.
namespace Hearthstone.DataModels
{
    public enum RewardItemType
    {
        GOLD,
        DUST,
        BOOSTER,
        CARD,
        HERO_SKIN,
        DECK,
    }
}
