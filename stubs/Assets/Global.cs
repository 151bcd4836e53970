// Stand-in for the game's global asset enums.
namespace Assets
{
    public class Global
    {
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
