/*
 * Checks the journal's main menu: what opening speaks, moving down, the help text, and that back
 * closes the host.
 */
using Xunit;

namespace Accessibility.Tests
{
    public class GlobalJournalTests
    {
        [Fact]
        public void MainMenuSpeaksMovesHelpsAndClosesOnBack()
        {
            var journal = new Journal();

            Assert.Equal(new[] { "Journal", "Event" }, journal.Opening);
            Assert.Equal(new[] { "Quests" }, journal.Send("down"));
            Assert.Equal(new[] { "Use the up and down arrows to move through the options, Enter to choose one and Backspace to go back." }, journal.Send("help"));
            Assert.Empty(journal.Send("back"));
            Assert.True(journal.Host.Closed);
            // Once the host is closed, further commands speak nothing.
            Assert.Empty(journal.Send("up", "help"));
        }
    }
}
