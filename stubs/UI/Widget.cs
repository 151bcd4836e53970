// Stand-in for the game's UI widget: its bound data models and the events it triggers, which
// the host listens to.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Hearthstone.UI
{
    public class Widget : MonoBehaviour
    {
        private readonly List<object> m_dataModels = new List<object>();

        public event System.Action<string> EventTriggered;

        public void BindDataModel(object dataModel)
        {
            m_dataModels.Add(dataModel);
        }

        public T GetDataModel<T>() where T : class
        {
            return m_dataModels.OfType<T>().FirstOrDefault();
        }

        public void TriggerEvent(string eventName)
        {
            EventTriggered?.Invoke(eventName);
        }
    }
}
