// Stand-in for the game's server connection: a choose-one achievement reward is claimed here.
using System.Collections.Generic;
using Hearthstone.Progression;

public class Network
{
    private static Network s_instance;
    private readonly Dictionary<int, int> m_chosenAchievementRewards = new Dictionary<int, int>();

    public Network()
    {
        s_instance = this;
    }

    public static Network Get()
    {
        return s_instance;
    }

    /// <summary>
    /// Records the chosen reward and marks the achievement claimed.
    /// </summary>
    public void ClaimAchievementReward(int achievementId, int chosenRewardAssetId)
    {
        m_chosenAchievementRewards[achievementId] = chosenRewardAssetId;
        AchievementManager.Get().GetAchievement(achievementId).Status = AchievementManager.AchievementStatus.CLAIMED;
    }
}
