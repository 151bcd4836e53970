namespace Accessibility
{
    /// <summary>
    /// Shared texts, read from LocalizationUtils' table.
    /// </summary>
    static class LocalizedText
    {
        public static string GLOBAL_LOADING
        {
            get { return LocalizationUtils.Get(LocalizationKey.GLOBAL_LOADING); }
        }
    }
}
