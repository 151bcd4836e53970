// Stand-in for the game's quest manager: the account's active quests by pool and track type.
using System.Collections.Generic;
using System.Linq;
using Hearthstone.DataModels;
using static Assets.QuestPool;

namespace Hearthstone.Progression
{
    /// <summary>
    /// Keeps the quests added to it. An active list filters them by pool and track type, and the
    /// last argument is ignored.
    /// </summary>
    public class QuestManager
    {
        private static QuestManager s_instance;
        private readonly List<QuestDataModel> m_activeQuests = new List<QuestDataModel>();

        public QuestManager()
        {
            s_instance = this;
        }

        public static QuestManager Get()
        {
            return s_instance;
        }

        public void AddQuest(QuestDataModel quest)
        {
            m_activeQuests.Add(quest);
        }

        public QuestListDataModel CreateActiveQuestsDataModel(QuestPoolType poolType, RewardTrackType trackType, bool _)
        {
            var questList = new QuestListDataModel();
            questList.Quests.AddRange(m_activeQuests.Where(quest => quest.PoolType == poolType && quest.RewardTrackType == trackType));
            return questList;
        }

        public static int SortChainQuestsToFront(QuestDataModel a, QuestDataModel b)
        {
            return b.IsChainQuest.CompareTo(a.IsChainQuest);
        }
    }
}
