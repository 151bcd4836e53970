// Stand-in for the engine's Component: something attached to a GameObject.
using System.Linq;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponentInChildren<T>() where T : class
        {
            return gameObject.GetComponentsInChildren<T>().FirstOrDefault();
        }
    }
}
