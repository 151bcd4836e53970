namespace Accessibility
{
    /// <summary>
    /// Keeps the one UI that gets key presses and speaks through the screen reader. The host calls
    /// Update once a frame.
    /// </summary>
    static class AccessibilityMgr
    {
        private static AccessibleUI s_shownUI = null;

        public static void ShowUI(AccessibleUI ui)
        {
            s_shownUI = ui;
        }

        public static void HideUI(AccessibleUI ui)
        {
            if (s_shownUI == ui)
            {
                s_shownUI = null;
            }
        }

        /// <summary>
        /// Speaks text from the shown UI, or from no UI at all (null). Text from any other UI is
        /// dropped, and so is empty text.
        /// </summary>
        public static void Output(AccessibleUI source, string text, bool interrupt = false)
        {
            if ((source == null || source == s_shownUI) && !string.IsNullOrEmpty(text))
            {
                ScreenReader.Speak(text, interrupt);
            }
        }

        /// <summary>
        /// The help key speaks the shown UI's help; any other frame goes to its input handler.
        /// </summary>
        public static void Update()
        {
            if (s_shownUI == null)
            {
                return;
            }

            if (AccessibleKey.HELP.IsPressed())
            {
                Output(s_shownUI, s_shownUI.GetAccessibleHelp(), true);
            }
            else
            {
                s_shownUI.HandleAccessibleInput();
            }
        }
    }
}
