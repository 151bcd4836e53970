/*
 * Ten fixed keys, each pairing a Unity key code with a spoken name. The constructor is private, so
 * no other instance can be made. The host's typed commands press these same key codes.
 */
using UnityEngine;

namespace Accessibility
{
    /// <summary>
    /// A key the module listens to. ToString gives its spoken name, which prompts fill in.
    /// </summary>
    class AccessibleKey
    {
        public static readonly AccessibleKey UP = new AccessibleKey(KeyCode.UpArrow, "Up arrow");
        public static readonly AccessibleKey DOWN = new AccessibleKey(KeyCode.DownArrow, "Down arrow");
        public static readonly AccessibleKey LEFT = new AccessibleKey(KeyCode.LeftArrow, "Left arrow");
        public static readonly AccessibleKey RIGHT = new AccessibleKey(KeyCode.RightArrow, "Right arrow");
        /// <summary>
        /// Confirm is the Return key, but it is spoken as Enter.
        /// </summary>
        public static readonly AccessibleKey CONFIRM = new AccessibleKey(KeyCode.Return, "Enter");
        public static readonly AccessibleKey BACK = new AccessibleKey(KeyCode.Backspace, "Backspace");
        public static readonly AccessibleKey TAB = new AccessibleKey(KeyCode.Tab, "Tab");
        public static readonly AccessibleKey READ_NEXT_PAGE = new AccessibleKey(KeyCode.PageDown, "Page down");
        public static readonly AccessibleKey READ_PREV_PAGE = new AccessibleKey(KeyCode.PageUp, "Page up");
        /// <summary>
        /// AccessibilityMgr.Update checks HELP before it passes the frame on to the shown UI.
        /// </summary>
        public static readonly AccessibleKey HELP = new AccessibleKey(KeyCode.F1, "F1");

        private readonly KeyCode m_keyCode;
        private readonly string m_spokenName;

        private AccessibleKey(KeyCode keyCode, string spokenName)
        {
            m_keyCode = keyCode;
            m_spokenName = spokenName;
        }

        /// <summary>
        /// True in the frame the key went down.
        /// </summary>
        public bool IsPressed()
        {
            // A held key counts only in the frame it went down. The host's key commands press a
            // key for exactly one frame.
            return Input.GetKeyDown(m_keyCode);
        }

        public override string ToString()
        {
            return m_spokenName;
        }
    }
}
