using System.Collections.Generic;

namespace Accessibility
{
    /// <summary>
    /// A vertical menu of spoken options. Up and down move the cursor and speak the option under
    /// it, confirm runs that option's action and back runs the menu's go-back action.
    /// </summary>
    class AccessibleMenu
    {
        private readonly AccessibleUI m_parent;
        private readonly string m_title;
        private readonly System.Action m_goBack;
        private readonly List<string> m_optionTexts = new List<string>();
        private readonly List<System.Action> m_optionActions = new List<System.Action>();
        private int m_cursor = 0;

        public AccessibleMenu(AccessibleUI parent, string title, System.Action goBack)
        {
            m_parent = parent;
            m_title = title;
            m_goBack = goBack;
        }

        public void AddOption(string text, System.Action action)
        {
            m_optionTexts.Add(text);
            m_optionActions.Add(action);
        }

        /// <summary>
        /// Speaks the title when there is one, then the option under the cursor. The cursor goes
        /// back to the first option unless fromStart is false.
        /// </summary>
        public void StartReading(bool fromStart = true)
        {
            if (fromStart)
            {
                m_cursor = 0;
            }
            if (!string.IsNullOrEmpty(m_title))
            {
                AccessibilityMgr.Output(m_parent, m_title);
            }
            ReadOption(0);
        }

        public void HandleAccessibleInput()
        {
            if (AccessibleKey.UP.IsPressed())
            {
                ReadOption(-1);
            }
            else if (AccessibleKey.DOWN.IsPressed())
            {
                ReadOption(1);
            }
            else if (AccessibleKey.CONFIRM.IsPressed())
            {
                m_optionActions[m_cursor]();
            }
            else if (AccessibleKey.BACK.IsPressed())
            {
                m_goBack?.Invoke();
            }
        }

        public string GetHelp()
        {
            return LocalizationUtils.Format(LocalizationKey.MENU_HELP, AccessibleKey.CONFIRM, AccessibleKey.BACK);
        }

        /// <summary>
        /// Moves the cursor by step, kept on the options, and speaks the option under it.
        /// </summary>
        private void ReadOption(int step)
        {
            m_cursor = System.Math.Clamp(m_cursor + step, 0, m_optionTexts.Count - 1);
            AccessibilityMgr.Output(m_parent, m_optionTexts[m_cursor]);
        }
    }
}
