// Stand-in for the game's reward item kinds, in the order of RewardItemType.
namespace Assets
{
    public class RewardItem
    {
        public enum RewardType
        {
            GOLD,
            DUST,
            BOOSTER,
            CARD,
            HERO_SKIN,
            DECK,
        }
    }
}
