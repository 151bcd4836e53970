using Hearthstone.Progression;

namespace Accessibility
{
    static class TavernGuideTabDisplayExtensions
    {
        /// <summary>
        /// Speaks the tab's texts in order. They go through GameStrings.Format, as the event letter's
        /// do, because a text may still hold its key.
        /// </summary>
        public static void ReadTavernGuide(this TavernGuideTabDisplay tab)
        {
            foreach (UberText text in tab.gameObject.GetComponentsInChildren<UberText>())
            {
                AccessibilityMgr.Output(null, GameStrings.Format(text.Text));
            }
        }
    }
}
