// Stand-in for the game's journal tray: which tab it shows. The host switches it.
using UnityEngine;

namespace Hearthstone.Progression
{
    public class JournalTrayDisplay : MonoBehaviour
    {
        public enum JournalTab
        {
            Quest,
            Reward,
            Achievment,
            Profile,
            Event,
            TavernGuide,
        }

        private JournalTab m_activeTab = JournalTab.Reward;

        public void SetActiveJournalTab(JournalTab tab)
        {
            m_activeTab = tab;
        }

        public JournalTab GetActiveJournalTab()
        {
            return m_activeTab;
        }
    }
}
