// Stand-in for the game's special event manager: the event running now, if any.
using Hearthstone.DataModels;

namespace Hearthstone.Progression
{
    public class SpecialEventManager
    {
        private static SpecialEventManager s_instance;
        private SpecialEventDataModel m_currentEvent = null;

        public SpecialEventManager()
        {
            s_instance = this;
        }

        public static SpecialEventManager Get()
        {
            return s_instance;
        }

        public void SetCurrentEvent(SpecialEventDataModel specialEvent)
        {
            m_currentEvent = specialEvent;
        }

        /// <summary>
        /// Null while no event runs.
        /// </summary>
        public SpecialEventDataModel GetCurrentSpecialEvent()
        {
            return m_currentEvent;
        }

        public SpecialEventDataModel GetEventDataModelForCurrentEvent()
        {
            return m_currentEvent;
        }
    }
}
