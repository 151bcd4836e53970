namespace Accessibility
{
    /// <summary>
    /// Help texts of screens, read from LocalizationUtils' table.
    /// </summary>
    static class AccessibleSpeech
    {
        public static string MENU_ACHIEVEMENT_HELP
        {
            get { return LocalizationUtils.Get(LocalizationKey.MENU_ACHIEVEMENT_HELP); }
        }
    }
}
