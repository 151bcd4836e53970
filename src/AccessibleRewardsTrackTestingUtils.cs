namespace Accessibility
{
    /// <summary>
    /// Lets the reward track menus run against a chosen track id and level instead of the live
    /// track. Off unless MockRewardsTrack switches it on.
    /// </summary>
    static class AccessibleRewardsTrackTestingUtils
    {
        private static bool s_mocking = false;
        private static int s_trackId = 0;
        private static int s_trackLevel = 0;

        public static void MockRewardsTrack(int trackId, int trackLevel)
        {
            s_mocking = true;
            s_trackId = trackId;
            s_trackLevel = trackLevel;
        }

        public static bool IsMockingRewardsTrack()
        {
            return s_mocking;
        }

        public static int GetCurrentTrackLevel()
        {
            return s_trackLevel;
        }

        public static int GetCurrentTrackId()
        {
            return s_trackId;
        }
    }
}
