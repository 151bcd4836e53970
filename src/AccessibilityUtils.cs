namespace Accessibility
{
    /// <summary>
    /// Writes to the engine's log, not to speech.
    /// </summary>
    static class AccessibilityUtils
    {
        public static void LogDebug(string message)
        {
            UnityEngine.Debug.Log("[Accessibility] " + message);
        }

        public static void LogFatalError(string message)
        {
            UnityEngine.Debug.LogError("[Accessibility] " + message);
        }
    }
}
