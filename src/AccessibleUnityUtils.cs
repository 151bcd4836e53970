using UnityEngine;

namespace Accessibility
{
    static class AccessibleUnityUtils
    {
        /// <summary>
        /// The child at a '/' separated path below parent, or null.
        /// </summary>
        public static GameObject GetChildObject(GameObject parent, string path)
        {
            return parent?.transform.Find(path)?.gameObject;
        }

        /// <summary>
        /// Logs the object and its descendants, one name a line, indented by depth.
        /// </summary>
        public static void DebugGameObject(GameObject gameObject, int depth = 0)
        {
            AccessibilityUtils.LogDebug(new string(' ', depth * 2) + gameObject.name);
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                DebugGameObject(gameObject.transform.GetChild(i).gameObject, depth + 1);
            }
        }
    }
}
