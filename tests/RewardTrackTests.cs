/*
 * Tests the rewards menu opened from the journal: the count of claimable rewards, reading the
 * level and XP, claiming, the skin and deck choices a claim can open, and the counts for an empty
 * track and unlocked paid sides.
 */
using Hearthstone.Progression;
using Xunit;

namespace Accessibility.Tests
{
    public class RewardTrackTests
    {
        /// <summary>
        /// Two downs from the main menu put focus on Rewards, so each test starts there.
        /// </summary>
        private static Journal OpenRewards(System.Action<JournalExample.JournalHost> beforeOpening = null)
        {
            var journal = new Journal(beforeOpening: beforeOpening);
            journal.Send("down", "down");
            return journal;
        }

        [Fact]
        public void CountLevelAndClaimOneLevel()
        {
            var journal = OpenRewards();

            Assert.Equal(new[] { "Claim 3 rewards" }, journal.Send("enter"));
            Assert.Equal(new[] { "Read level", "5", "400 of 1000 XP" }, journal.Send("down", "enter"));
            // Each enter on the claim option claims one level, so the count goes from 3 to 2.
            Assert.Equal(new[] { "Claim 3 rewards", "Claim 2 rewards" }, journal.Send("up", "enter"));
        }

        [Fact]
        public void SkinChoiceLeavesOutOwnedSkin()
        {
            var journal = OpenRewards();
            journal.Send("enter", "enter");

            // The claim after the first opens a skin choice; down repeats Frost Mage, so only one
            // skin is offered.
            Assert.Equal(new[] { "Choose a hero skin", "Hero skin: Frost Mage", "Hero skin: Frost Mage" }, journal.Send("enter", "down"));
            // Picking the skin completes that claim, taking the count from 2 to 1.
            Assert.Equal(new[] { "Claim 1 rewards" }, journal.Send("enter"));
        }

        [Fact]
        public void DeckIsBrowsedConfirmedAndClaimed()
        {
            var journal = OpenRewards();
            journal.Send("enter", "enter", "enter", "enter");

            Assert.Equal(new[] { "Choose a deck", "Deck: Fire Deck", "Deck: Nature Deck" }, journal.Send("enter", "down"));
            Assert.Equal(new[] { "2 x Wild Growth", "2 x Swipe" }, journal.Send("enter", "down"));
            Assert.Equal(new[] { "Use the up and down arrows to read the deck's cards, Enter to choose this deck and Backspace to go back to the choices." }, journal.Send("help"));
            // Back from the confirmation restarts the card list at its first card, not at Swipe.
            Assert.Equal(new[] { "Press Enter to confirm this deck or Backspace to keep browsing.", "2 x Wild Growth" }, journal.Send("enter", "back"));
            // Back from the cards returns to the first choice, Fire Deck, not to Nature Deck.
            Assert.Equal(new[] { "Deck: Fire Deck" }, journal.Send("back"));
            // Confirming Fire Deck finishes the last claim, taking the count from 1 to 0.
            Assert.Equal(new[] { "2 x Fireball", "Press Enter to confirm this deck or Backspace to keep browsing.", "Claim 0 rewards" }, journal.Send("enter", "enter", "enter"));
        }

        [Fact]
        public void NothingToClaimSpeaksNotice()
        {
            var journal = OpenRewards(host => RewardTrackManager.Get().GetRewardTrack(Assets.Global.RewardTrackType.GLOBAL).TrackDataModel.Level = 1);

            // With the level at 1 the count is 0, and enter speaks a notice instead of claiming.
            Assert.Equal(new[] { "Claim 0 rewards", "You have no rewards to claim." }, journal.Send("enter", "enter"));
        }

        [Fact]
        public void PaidSidesCountAndClaimOnceUnlocked()
        {
            // Locked, the count is 3 (CountLevelAndClaimOneLevel); unlocked, levels 1, 3 and 5 add their paid sides.
            var journal = OpenRewards(host => RewardTrackManager.Get().GetRewardTrack(Assets.Global.RewardTrackType.GLOBAL).UnlockPremiumRewards());

            // One claim takes the unlocked count from 6 to 5.
            Assert.Equal(new[] { "Claim 6 rewards", "Claim 5 rewards" }, journal.Send("enter", "enter"));
        }
    }
}
