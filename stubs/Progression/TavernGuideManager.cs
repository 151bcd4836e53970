// Stand-in for the game's tavern guide manager: whether the guide is active.
namespace Hearthstone.Progression
{
    public class TavernGuideManager
    {
        private static TavernGuideManager s_instance;
        private bool m_active = false;

        public TavernGuideManager()
        {
            s_instance = this;
        }

        public static TavernGuideManager Get()
        {
            return s_instance;
        }

        public void SetTavernGuideActive(bool active)
        {
            m_active = active;
        }

        public bool IsTavernGuideActive()
        {
            return m_active;
        }
    }
}
