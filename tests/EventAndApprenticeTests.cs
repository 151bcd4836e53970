/*
 * Drives a Journal one Send at a time and checks the spoken lines for the event letter, the path
 * choice, event quests and rewards, and the apprentice journal with and without the
 * completed-guide flag. The optional callback runs before the journal opens. These tests use it to
 * change the scene, the track level or the save data.
 */
using Hearthstone.Progression;
using JournalExample;
using Xunit;

namespace Accessibility.Tests
{
    public class EventAndApprenticeTests
    {
        private const string MenuHelp = "Use the up and down arrows to move through the options, Enter to choose one and Backspace to go back.";

        [Fact]
        public void LetterTrackChoiceQuestsAndEventRewards()
        {
            var journal = new Journal();

            Assert.Equal(new[]
            {
                "Dear adventurer, the Winter Fair has begun!", "Choose a path, finish event quests and earn its rewards.",
                "Winter Fair", "Choose your path",
            }, journal.Send("enter"));
            Assert.Equal(new[] { "Choose your path", "Frost Path", "Level 1, 500 XP needed, free reward: 50 gold" }, journal.Send("enter")[..3]);
            // right moves from Frost Path to the next path.
            Assert.Equal("Flame Path", journal.Send("right")[0]);
            Assert.Equal(new[] { "Journal", "Event" }, journal.Send("enter"));
            Assert.Equal(new[] { "Winter Fair", "Quests" }, journal.Send("enter"));
            // Each Send returns the lines of its own step, and [0] keeps the first one.
            Assert.Equal(new[] { "Fair Warm-up", "Snowball Fight" }, new[] { journal.Send("enter")[0], journal.Send("down")[0] });
            // back leaves the quest list, and down then enter open Rewards with one claim waiting.
            Assert.Equal(new[] { "Winter Fair", "Quests", "Rewards", "Claim 1 rewards" }, journal.Send("back", "down", "enter"));
            Assert.Equal(new[] { MenuHelp }, journal.Send("help"));
            // The choice on the event track's level 1 is claimed there, not on the global track.
            Assert.Equal(new[] { "Choose one", "50 dust" }, journal.Send("enter"));
            // Once the choice is claimed, no rewards are left.
            Assert.Equal(new[] { "Claim 0 rewards" }, journal.Send("enter"));
        }

        [Fact]
        public void EventMenuComesAtOnceWithoutEnvelope()
        {
            // SetParent(null) takes the envelope bone out of the overlay's tree, so no path from
            // the overlay reaches it. The first enter then reads the event menu without the
            // letter's two lines.
            var journal = new Journal(beforeOpening: host => JournalHost.Child(OverlayUI.Get().gameObject, "UICanvasHeightScale/Center/ClosedEnvelopeParent Popup Bone").transform.SetParent(null));

            Assert.Equal(new[] { "Winter Fair", "Choose your path" }, journal.Send("enter"));
        }

        [Fact]
        public void ApprenticeMenuOffersGuideQuestsByFlagOrRewardsOnly()
        {
            var guide = new Journal(Assets.Global.RewardTrackType.APPRENTICE);
            // With no callback, the apprentice journal opens on the Tavern Guide tab.
            Assert.Equal(new[] { "Journal", "Tavern Guide" }, guide.Opening);
            Assert.Equal(new[] { "Welcome to the tavern guide.", "Finish its lessons to learn the game." }, guide.Send("enter"));

            // Flag 1 opens on Quests and flag 2 on Rewards, as the assertion below expects.
            foreach (long flag in new long[] { 1, 2 })
            {
                var journal = new Journal(Assets.Global.RewardTrackType.APPRENTICE, host =>
                {
                    // Raises the apprentice track to level 3 before opening, and the Rewards page
                    // then offers one claim.
                    RewardTrackManager.Get().GetRewardTrack(Assets.Global.RewardTrackType.APPRENTICE).TrackDataModel.Level = 3;
                    GameSaveDataManager.Get().SetSubkeyValue(GameSaveKeyId.PLAYER_FLAGS, GameSaveKeySubkeyId.PLAYER_FLAGS_HAS_COMPLETED_TAVERN_GUIDE, flag);
                });
                Assert.Equal(new[] { "Journal", flag == 1 ? "Quests" : "Rewards" }, journal.Opening);
                // Both flags reach the same Rewards page. Only the last two lines are checked.
                Assert.Equal(new[] { "Rewards", "Claim 1 rewards" }, journal.Send("down", "down", "enter")[^2..]);
            }
        }
    }
}
