using UnityEngine;

namespace Accessibility
{
    static class AccessibleWidgetUtils
    {
        /// <summary>
        /// The PegUIElement on the child at path, or null.
        /// </summary>
        public static PegUIElement GetPegUIElement(GameObject root, string path)
        {
            return AccessibleUnityUtils.GetChildObject(root, path)?.GetComponent<PegUIElement>();
        }

        /// <summary>
        /// Presses and releases the element, as a mouse click would.
        /// </summary>
        public static void ClickButton(PegUIElement button)
        {
            button.TriggerPress();
            button.TriggerRelease();
        }
    }
}
