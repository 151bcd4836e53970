/*
 * Keeps a cursor over the options added with AddOption. StartReading puts the cursor back on the
 * first option, and HandleAccessibleInput moves it or runs the chosen option's action. All speech
 * goes through AccessibilityMgr.Output with the owning UI as the source, so it is heard only while
 * that UI is the shown one.
 */
using System.Collections.Generic;

namespace Accessibility
{
    /// <summary>
    /// Options side by side: left and right move and read the option, confirm runs its action.
    /// </summary>
    class AccessibleHorizontalMenu<T> where T : AccessibleItem
    {
        private readonly AccessibleUI m_parent;
        private readonly string m_title;
        private readonly List<T> m_options = new List<T>();
        /// <summary>
        /// These run parallel to m_options: AddOption appends to both lists, so an option and its
        /// action share an index.
        /// </summary>
        private readonly List<System.Action> m_actions = new List<System.Action>();
        private int m_cursor = 0;

        public AccessibleHorizontalMenu(AccessibleUI parent, string title)
        {
            m_parent = parent;
            m_title = title;
        }

        public void AddOption(T item, System.Action action)
        {
            m_options.Add(item);
            m_actions.Add(action);
        }

        /// <summary>
        /// Speaks the title, then the first option.
        /// </summary>
        public void StartReading()
        {
            m_cursor = 0;
            AccessibilityMgr.Output(m_parent, m_title);
            ReadOption(0);
        }

        public void HandleAccessibleInput()
        {
            if (AccessibleKey.LEFT.IsPressed())
            {
                ReadOption(-1);
            }
            else if (AccessibleKey.RIGHT.IsPressed())
            {
                ReadOption(1);
            }
            else if (AccessibleKey.CONFIRM.IsPressed())
            {
                m_actions[m_cursor]();
            }
        }

        public string GetHelp()
        {
            return LocalizationUtils.Format(LocalizationKey.HORIZONTAL_MENU_HELP, AccessibleKey.CONFIRM);
        }

        private void ReadOption(int step)
        {
            // The cursor clamps at both ends, so with three options, Right on the last one reads
            // option 3 again. StartReading calls this with step 0 after it sets the cursor to 0.
            m_cursor = System.Math.Clamp(m_cursor + step, 0, m_options.Count - 1);
            foreach (string line in m_options[m_cursor].GetLines())
            {
                AccessibilityMgr.Output(m_parent, line);
            }
        }
    }
}
