/*
 * Drives the journal example with key commands and checks the spoken lines of the achievement tab:
 * category and subcategory summaries, the incomplete filter and paging, plain, choose-one and deck
 * claims, and the recent list.
 */
using System.Linq;
using Xunit;

namespace Accessibility.Tests
{
    public class AchievementTests
    {
        /// <summary>
        /// The spoken-line indexes in these tests count from the first command, so changing this
        /// list shifts every index below.
        /// </summary>
        private static readonly string[] s_toJourneys = { "down", "down", "down", "enter", "down", "enter", "enter" };

        /// <summary>
        /// Concat keeps s_toJourneys first, so the given commands run from the Journeys
        /// subcategory.
        /// </summary>
        private static string[] RunFromJourneys(params string[] commands)
        {
            return Journal.RunExample(s_toJourneys.Concat(commands).ToArray());
        }

        [Fact]
        public void CategoriesSubcategoryListAndPlainClaim()
        {
            string[] spoken = RunFromJourneys("enter", "back", "back", "back");

            // The percentages follow integer division: 7*100/13 is 53 and 7*100/14 is 50. Against
            // Journeys, the category has one more achievement worth 10 points (105 - 95), and it
            // is not completed.
            Assert.Equal(new[]
            {
                "Achievements", "Recent",
                "Adventure: 50 of 105 points, 50% complete, 7 of 14 achievements",
                "Adventure", "Journeys: 50 of 95 points, 53% complete, 7 of 13 achievements",
                "First Steps", "Claimable", "Win your first game.", "100 gold", "2026-11-20",
            }, spoken[5..15]);
            // After the claim, First Steps is read again without Claimable.
            Assert.Equal(new[] { "First Steps", "Win your first game.", "100 gold", "2026-11-20" }, spoken[15..19]);
            // Each back climbs one level and reads that level's title and summary, ending on the
            // journal's Event tab.
            Assert.Equal(new[] { "Adventure", "Journeys: 50 of 95 points, 53% complete, 7 of 13 achievements", "Achievements", "Adventure: 50 of 105 points, 50% complete, 7 of 14 achievements", "Journal", "Event" }, spoken[19..]);
        }

        [Fact]
        public void TabShowsIncompleteThenAllAndPagesMoveATenth()
        {
            string[] spoken = RunFromJourneys("tab", "pagedown", "tab", "pagedown");

            // 13 achievements with 7 completed leave the 6 incomplete.
            Assert.Equal(new[] { "Showing 6 incomplete of 13 achievements", "Champion", "Win 100 games.", "Progress: 37 of 100", "100 gold" }, spoken[15..20]);
            // A page of a list shorter than ten moves nowhere.
            Assert.Equal("Champion", spoken[20]);
            Assert.Equal(new[] { "First Steps", "Claimable" }, spoken[24..26]);
            Assert.Equal(new[] { "Explorer", "Claimable" }, spoken[29..31]);
        }

        [Fact]
        public void ChooseOneClaimReadsSubcategoryListAgain()
        {
            // A choose-one claim ends by reading the subcategory list again, and the last down
            // then lands on Explorer.
            string[] spoken = RunFromJourneys("down", "enter", "enter", "down", "help");

            Assert.Equal(new[] { "Choose one", "2 booster" }, spoken[21..23]);
            Assert.Equal(new[] { "Explorer", "Visit every mode." }, spoken[28..30]);
            Assert.StartsWith("Use the up and down arrows to read the achievements", spoken.Last());

            // A deck choice is claimed from the achievement after its confirmation.
            string[] deck = RunFromJourneys("down", "enter", "down", "down", "enter", "enter", "enter", "down");
            Assert.Equal(new[] { "Explorer", "Visit every mode." }, deck[^5..^3]);
        }

        [Fact]
        public void RecentReadsAtMostFiveClaimableFirst()
        {
            string[] completed = { "Explorer", "First Steps", "Spellcaster", "Brawler", "Pathfinder", "Traveller", "Veteran" };
            string[] spoken = Journal.RunExample("down", "down", "down", "enter", "enter", "down", "down", "down", "down", "down");

            // The filter keeps, in spoken order, the lines that name a completed achievement.
            // Claimable Explorer and First Steps come first. The fifth down stays on Pathfinder,
            // so Traveller and Veteran are never read.
            Assert.Equal(new[] { "Explorer", "First Steps", "Spellcaster", "Brawler", "Pathfinder", "Pathfinder" }, spoken.Where(completed.Contains));
        }
    }
}
