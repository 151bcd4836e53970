// Stand-in for the game's quest pool enums. RewardTrackType has the values of Global's, so one
// casts to the other.
namespace Assets
{
    public class QuestPool
    {
        public enum QuestPoolType
        {
            NONE,
            DAILY,
            WEEKLY,
            EVENT,
        }

        public enum RewardTrackType
        {
            NONE,
            GLOBAL,
            BATTLEGROUNDS,
            EVENT,
            APPRENTICE,
        }
    }
}
