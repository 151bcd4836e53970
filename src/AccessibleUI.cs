namespace Accessibility
{
    /// <summary>
    /// A screen that AccessibilityMgr can show: it gets the key presses of each frame and gives
    /// the help text of its current state.
    /// </summary>
    interface AccessibleUI
    {
        void HandleAccessibleInput();

        string GetAccessibleHelp();
    }
}
