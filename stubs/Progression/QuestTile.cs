// Stand-in for the game's quest tile: the quest it shows.
using Hearthstone.DataModels;
using UnityEngine;

namespace Hearthstone.Progression
{
    public class QuestTile : MonoBehaviour
    {
        private QuestDataModel m_quest = null;

        public void SetQuestDataModel(QuestDataModel quest)
        {
            m_quest = quest;
        }

        public QuestDataModel GetQuestDataModel()
        {
            return m_quest;
        }
    }
}
