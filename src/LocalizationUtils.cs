/*
 * Holds every spoken text of the accessibility screens in one English table keyed by
 * LocalizationKey. Get returns a text as written, so any {0} placeholders stay unfilled. Format
 * passes the text and its arguments to string.Format, which fills the placeholders by index. Both
 * read the same table, and neither falls back to anything for a key that is not in it.
 */
using System.Collections.Generic;

namespace Accessibility
{
    /// <summary>
    /// The module's English text table. Format fills the text's {0}, {1}... with the arguments.
    /// </summary>
    static class LocalizationUtils
    {
        /// <summary>
        /// Each key may appear only once: the collection initializer calls Add, so a duplicate
        /// would throw the first time the class is used. Placeholder indices need not follow
        /// argument order: UI_DECK_CARD puts {1} first, so Format(key, "Fireball", 2) reads "2 x
        /// Fireball". The event reward track description begins with a comma, so it reads properly
        /// only when appended to another text.
        /// </summary>
        private static readonly Dictionary<LocalizationKey, string> s_english = new Dictionary<LocalizationKey, string>
        {
            { LocalizationKey.GLOBAL_JOURNAL, "Journal" },
            { LocalizationKey.GLOBAL_LOADING, "Loading, please wait." },
            { LocalizationKey.MENU_HELP, "Use the up and down arrows to move through the options, {0} to choose one and {1} to go back." },
            { LocalizationKey.HORIZONTAL_MENU_HELP, "Use the left and right arrows to move through the options and {0} to choose one." },
            { LocalizationKey.LIST_HELP, "Use the up and down arrows to read the items." },
            { LocalizationKey.LIST_HELP_CONFIRM, "Press {0} to choose one." },
            { LocalizationKey.LIST_HELP_BACK, "Press {0} to go back." },
            { LocalizationKey.MENU_ACHIEVEMENT_HELP, "Use the up and down arrows to read the achievements, page up and page down to jump, tab to show only the incomplete ones or all of them, enter to claim a claimable one and backspace to go back." },
            { LocalizationKey.UI_QUEST_LOG_NO_QUESTS, "You have no quests." },
            { LocalizationKey.UI_QUEST_NOTIFICATION_POPUP_HELP, "Use the up and down arrows to read your quests and backspace to go back." },
            { LocalizationKey.UI_QUEST_PROGRESS, "{0} of {1}" },
            { LocalizationKey.UI_QUEST_REWARD_XP, "Reward: {0} XP" },
            { LocalizationKey.ACCESSIBILITY_JOURNAL_EVENT_REWARD_TRACK_PREVIEW, "Level {0}, {1} XP needed" },
            { LocalizationKey.ACCESSIBILITY_JOURNAL_EVENT_REWARD_TRACK_DESC, ", free reward: {0}" },
            { LocalizationKey.UI_REWARDS_TRACK_CLAIM_REWARDS, "Claim {0} rewards" },
            { LocalizationKey.UI_REWARDS_TRACK_CLAIM_REWARDS_NO_REWARDS, "You have no rewards to claim." },
            { LocalizationKey.UI_REWARDS_TRACK_READ_LEVEL, "Read level" },
            { LocalizationKey.UI_REWARDS_TRACK_XP_PROGRESS, "{0} of {1} XP" },
            { LocalizationKey.UI_REWARDS_TRACK_BROWSE_DECK_HELP, "Use the up and down arrows to read the deck's cards, {0} to choose this deck and {1} to go back to the choices." },
            { LocalizationKey.UI_REWARDS_TRACK_DECK_CHOICE_CONFIRMATION_PROMPT, "Press {0} to confirm this deck or {1} to keep browsing." },
            { LocalizationKey.UI_REWARD_ITEM_AMOUNT, "{0} {1}" },
            { LocalizationKey.UI_REWARD_ITEM_CARD, "Card: {0}" },
            { LocalizationKey.UI_REWARD_ITEM_HERO_SKIN, "Hero skin: {0}" },
            { LocalizationKey.UI_REWARD_ITEM_DECK, "Deck: {0}" },
            { LocalizationKey.UI_DECK_CARD, "{1} x {0}" },
            { LocalizationKey.ACHIEVEMENT_CATEGORY_TITLE, "Achievements" },
            { LocalizationKey.ACHIEVEMENT_CATEGORY_RECENT, "Recent" },
            { LocalizationKey.ACHIEVEMENT_CATEGORY_ITEM, "{0}: {1} of {2} points, {3}% complete, {4} of {5} achievements" },
            { LocalizationKey.ACHIEVEMENT_SHOWING_INCOMPLETE, "Showing {0} incomplete of {1} achievements" },
            { LocalizationKey.ACHIEVEMENT_CLAIMABLE, "Claimable" },
            { LocalizationKey.ACHIEVEMENT_VIEW_TIER, "Tier {0} of {1}" },
            { LocalizationKey.ACHIEVEMENT_VIEW_PROGRESS, "Progress: {0} of {1}" },
        };

        /// <summary>
        /// For texts with no placeholders, such as LIST_HELP; a text that holds {0} comes back with
        /// its braces as written.
        /// </summary>
        public static string Get(LocalizationKey key)
        {
            // A key that is not in the table throws KeyNotFoundException; it does not return null
            // or the key.
            return s_english[key];
        }

        public static string Format(LocalizationKey key, params object[] args)
        {
            // Example: UI_QUEST_PROGRESS with 3 and 5 gives "3 of 5". Too few arguments for the
            // highest placeholder throws FormatException, and extra arguments are ignored.
            return string.Format(s_english[key], args);
        }
    }
}
