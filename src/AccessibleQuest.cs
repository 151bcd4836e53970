using System.Collections.Generic;
using Hearthstone.DataModels;
using Hearthstone.Progression;

namespace Accessibility
{
    /// <summary>
    /// A quest, read as its name, description, progress against quota and reward. The tile is the
    /// one that shows it in the quest log, and is null for event quests.
    /// </summary>
    class AccessibleQuest : AccessibleItem
    {
        private readonly QuestDataModel m_quest;
        private readonly QuestTile m_questTile;

        public AccessibleQuest(AccessibleUI parent, QuestDataModel quest, QuestTile questTile)
        {
            m_quest = quest;
            m_questTile = questTile;
        }

        public QuestTile GetQuestTile()
        {
            return m_questTile;
        }

        public override List<string> GetLines()
        {
            return new List<string>
            {
                m_quest.Name,
                m_quest.Description,
                LocalizationUtils.Format(LocalizationKey.UI_QUEST_PROGRESS, m_quest.Progress, m_quest.Quota),
                LocalizationUtils.Format(LocalizationKey.UI_QUEST_REWARD_XP, m_quest.RewardTrackXp),
            };
        }
    }
}
