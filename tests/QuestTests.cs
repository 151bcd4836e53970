/*
 * Drives the quest part of the journal through the Journal harness: the pool menu, reading and
 * changing quests, and how reading copes with a hidden daily title or missing quest lists, each
 * changed in a beforeOpening hook before the host opens.
 */
using JournalExample;
using Xunit;

namespace Accessibility.Tests
{
    public class QuestTests
    {
        /// <summary>
        /// The four lines spoken for the first daily quest: title, description, progress and
        /// reward.
        /// </summary>
        private static readonly string[] s_playFiveGames = { "Play Five Games", "Play 5 games in any mode.", "2 of 5", "Reward: 1500 XP" };

        [Fact]
        public void PoolMenuListsRerollAbandonAndBack()
        {
            var journal = new Journal();

            Assert.Equal(new[] { "Quests", "Daily Quests" }, journal.Send("down", "enter"));
            Assert.Equal(s_playFiveGames, journal.Send("enter"));
            Assert.Equal(new[] { "Use the up and down arrows to read your quests and backspace to go back." }, journal.Send("help"));
            Assert.Equal("Spell Slinger", journal.Send("down")[0]);
            // Reroll speaks the replacement quest in the same four-line shape as s_playFiveGames.
            Assert.Equal(new[] { "Deal Damage", "Deal 100 damage to enemy heroes.", "0 of 100", "Reward: 1500 XP" }, journal.Send("reroll 1"));
            // Only the first spoken line is checked: after abandon or keep, reading is back on
            // Spell Slinger.
            Assert.Equal("Spell Slinger", journal.Send("abandon 1")[0]);
            Assert.Equal("Spell Slinger", journal.Send("keep")[0]);
            Assert.Equal(new[] { "Daily Quests" }, journal.Send("back"));
            Assert.Equal(new[] { "Weekly Quests", "Win Ten Games" }, journal.Send("down", "enter")[..2]);
            Assert.Equal(new[] { "Daily Quests", "Journal", "Event" }, journal.Send("back", "back"));
            // The quest tab is already active, so the log is read again without a tab click.
            Assert.Equal(new[] { "Quests", "Daily Quests" }, journal.Send("down", "enter"));
        }

        [Fact]
        public void HiddenDailyTitleReadsAllTilesAsOneList()
        {
            // Hides the daily title before opening; as the final back shows, no pool menu is
            // offered then.
            var journal = new Journal(beforeOpening: host => JournalHost.Child(host.QuestLog, "DailySpecific/DailyTitle_Text").SetActive(false));

            Assert.Equal(s_playFiveGames, journal.Send("down", "enter")[1..]);
            // Index 4 is the first line of the second down, after the first down's four, so the
            // weekly quest follows the daily ones in one list.
            Assert.Equal("Win Ten Games", journal.Send("down", "down")[4]);
            Assert.Equal(new[] { "Journal", "Event" }, journal.Send("back"));
        }

        [Fact]
        public void EmptyQuestLogSpeaksNoticeAndMainMenuKeepsKeys()
        {
            var journal = new Journal(beforeOpening: host =>
            {
                // Detaching both quest lists from the log leaves nothing to read.
                JournalHost.Child(host.QuestLog, "DailySpecific/DailyQuestList").transform.SetParent(null);
                JournalHost.Child(host.QuestLog, "WeeklySpecific/WeeklyQuestList").transform.SetParent(null);
            });

            Assert.Equal(new[] { "Quests", "You have no quests." }, journal.Send("down", "enter"));
            Assert.Equal(new[] { "Rewards" }, journal.Send("down"));
        }

        [Fact]
        public void AbandoningLastQuestOfPoolReadsJournal()
        {
            var journal = new Journal();
            journal.Send("down", "enter", "down", "enter");

            // Abandoning here returns speech to the main menu, not to the pool menu.
            Assert.Equal(new[] { "Journal", "Event" }, journal.Send("abandon 3"));
        }
    }
}
