// The sample account the example opens the journal on: quests, a reward track with choices, a
// running event with its own tracks and quests, an apprentice track, and achievements.
using System.Collections.Generic;
using Hearthstone.DataModels;
using Hearthstone.Progression;
using Hearthstone.UI;
using UnityEngine;
using static Assets.QuestPool;

namespace JournalExample
{
    /// <summary>
    /// Fills a new host with fixed data: strings, quests, tracks, an event and achievements. Each
    /// step registers records with GameDbf or the managers, and later steps reuse the cards, decks
    /// and reward lists made by earlier ones.
    /// </summary>
    static class SampleAccount
    {
        /// <summary>
        /// Track IDs also seed the level record IDs in AddTrack. Track 1's levels are 101 to 106,
        /// and track 11's are 1101 to 1103.
        /// </summary>
        public const int GlobalTrackId = 1;
        public const int ApprenticeTrackId = 2;
        public const int FrostTrackId = 11;
        public const int FlameTrackId = 12;

        /// <summary>
        /// A shared counter for reward item and reward list IDs; Item and RewardList each take the
        /// next value.
        /// </summary>
        private static int s_nextRecordId;

        public static void Fill(JournalHost host)
        {
            // Reset on every fill so each host numbers its records the same way. In the first
            // Amounts call, Item takes 1000 before RewardList takes 1001, because the arguments
            // are built before the call.
            s_nextRecordId = 1000;
            // These are loaded before the steps that pass the keys to AddText and AddEventLetter.
            GameStrings.Load(new Dictionary<string, string>
            {
                { "GLUE_PROGRESSION_EVENT_TAB_TITLE", "Event" },
                { "GLUE_PROGRESSION_QUESTS_TITLE", "Quests" },
                { "GLUE_PROGRESSION_REWARDS_TITLE", "Rewards" },
                { "GLUE_PROGRESSION_ACHIEVEMENTS_TITLE", "Achievements" },
                { "GLUE_PROGRESSION_TAVERN_GUIDE_TITLE", "Tavern Guide" },
                { "GLUE_PROGRESSION_REWARD_TRACK_POPUP_SKIN_CHOICE_TITLE", "Choose a hero skin" },
                { "GLUE_STORE_SELLABLEDECKS_CHOOSE_A_DECK", "Choose a deck" },
                { "GAMEPLAY_CHOOSE_ONE", "Choose one" },
                { "GLUE_QUEST_LOG_DAILY_TITLE", "Daily Quests" },
                { "GLUE_QUEST_LOG_WEEKLY_TITLE", "Weekly Quests" },
                { "GLUE_EVENT_LETTER_GREETING", "Dear adventurer, the Winter Fair has begun!" },
                { "GLUE_EVENT_LETTER_BODY", "Choose a path, finish event quests and earn its rewards." },
                { "GLUE_TAVERN_GUIDE_TITLE", "Welcome to the tavern guide." },
                { "GLUE_TAVERN_GUIDE_BODY", "Finish its lessons to learn the game." },
            });
            // AddRewardTracks runs before AddAchievements, which offers template deck 402 that
            // AddRewardTracks registered.
            AddQuests(host);
            AddRewardTracks();
            AddEvent(host);
            AddApprenticeTrack(host);
            AddAchievements();
        }

        private static void AddQuests(JournalHost host)
        {
            // The titles go under DailySpecific and WeeklySpecific, the same objects AddQuestTile
            // later fills with its lists.
            host.AddText(host.QuestLog, "DailySpecific/DailyTitle_Text", "GLUE_QUEST_LOG_DAILY_TITLE");
            host.AddText(host.QuestLog, "WeeklySpecific/WeeklyTitle_Text", "GLUE_QUEST_LOG_WEEKLY_TITLE");
            // Two daily tiles and one weekly tile are shown. The two reroll quests are only
            // queued, and they replace a tile's data only on a reroll command.
            host.AddQuestTile(true, Quest("Play Five Games", "Play 5 games in any mode.", 2, 5, 1500, QuestPoolType.DAILY));
            host.AddQuestTile(true, Quest("Spell Slinger", "Cast 20 spells.", 7, 20, 1500, QuestPoolType.DAILY));
            host.AddQuestTile(false, Quest("Win Ten Games", "Win 10 games in any mode.", 3, 10, 3500, QuestPoolType.WEEKLY));
            host.AddRerollQuest(Quest("Deal Damage", "Deal 100 damage to enemy heroes.", 0, 100, 1500, QuestPoolType.DAILY));
            host.AddRerollQuest(Quest("Minion Master", "Summon 30 minions.", 0, 30, 1500, QuestPoolType.DAILY));
        }

        /// <summary>
        /// Level 5 of the global track: level 1 claimed, 2 a plain reward, 3 a choice of two hero
        /// skins (one owned), 4 a choice of two decks, 5 paid only, 6 not reached. Levels 1, 3 and 5
        /// have paid rewards, locked with the premium track.
        /// </summary>
        private static void AddRewardTracks()
        {
            // CardReward reads these records by ID, so they are added before the track that uses
            // them.
            AddCard(201, "HERO_FROST_MAGE", "Frost Mage");
            AddCard(202, "HERO_EMBER_WARRIOR", "Ember Warrior");
            AddCard(301, "CS_FIREBALL", "Fireball");
            AddCard(302, "CS_FLAMESTRIKE", "Flamestrike");
            AddCard(303, "CS_WILD_GROWTH", "Wild Growth");
            AddCard(304, "CS_SWIPE", "Swipe");
            // The player owns Ember Warrior (202), so the skin choice at level 3 has one owned and
            // one unowned option.
            CollectionManager.Get().AddOwnedCard("HERO_EMBER_WARRIOR");
            // Deck 41 uses template 401 and deck 42 uses template 402. Rewards refer to the
            // template ID, and the card counts go to CollectionManager under the deck ID.
            AddTemplateDeck(41, 401, "Fire Deck", "CS_FIREBALL", 2, "CS_FLAMESTRIKE", 1);
            AddTemplateDeck(42, 402, "Nature Deck", "CS_WILD_GROWTH", 2, "CS_SWIPE", 2);

            // Twelve lists make six levels, read in pairs of free then paid. Level 1 is 100 gold
            // free and 1 pack paid, level 2 is 150 gold with no paid reward, and level 5 has only
            // the paid 100 dust.
            RewardTrack track = AddTrack(GlobalTrackId, "Season Track", Assets.Global.RewardTrackType.GLOBAL, 5, 400, 1000,
                Amounts("100 gold", Assets.RewardItem.RewardType.GOLD, 100), Amounts("1 card pack", Assets.RewardItem.RewardType.BOOSTER, 1),
                Amounts("150 gold", Assets.RewardItem.RewardType.GOLD, 150), null,
                ChooseOne("A hero skin", CardReward(201), CardReward(202)), Amounts("2 card packs", Assets.RewardItem.RewardType.BOOSTER, 2),
                ChooseOne("A deck", DeckReward(401), DeckReward(402)), null,
                null, Amounts("100 dust", Assets.RewardItem.RewardType.DUST, 100),
                Amounts("200 gold", Assets.RewardItem.RewardType.GOLD, 200), null);
            // Only level 1's free reward is marked claimed here; the other levels keep whatever
            // status RewardTrack gives them.
            track.GetPlayerRewardTrackLevelState(1).FreeRewardStatus = (int)RewardTrack.RewardStatus.CLAIMED;
        }

        /// <summary>
        /// A running event with a letter, a track-choice prompt, two tracks at level 1 (the second
        /// with a choice there) and two quests, the second of them a chain quest.
        /// </summary>
        private static void AddEvent(JournalHost host)
        {
            // The event lists its two tracks by ID; the matching tracks are added just below.
            var specialEvent = new SpecialEventDataModel { Name = "Winter Fair", ChooseTrackPrompt = "Choose your path" };
            specialEvent.RewardTracks.Add(FrostTrackId);
            specialEvent.RewardTracks.Add(FlameTrackId);
            SpecialEventManager.Get().SetCurrentEvent(specialEvent);
            // The letter's two text keys become Text0 and Text1 inside the letter.
            host.AddEventLetter("GLUE_EVENT_LETTER_GREETING", "GLUE_EVENT_LETTER_BODY");

            // Both event tracks have three levels and sit at level 1 with 200 of 500 XP. They
            // differ in their first free reward: Frost gives 50 gold, while Flame gives a choice
            // between 50 dust and 1 pack.
            AddTrack(FrostTrackId, "Frost Path", Assets.Global.RewardTrackType.EVENT, 1, 200, 500,
                Amounts("50 gold", Assets.RewardItem.RewardType.GOLD, 50), null,
                Amounts("1 card pack", Assets.RewardItem.RewardType.BOOSTER, 1), null,
                Amounts("100 gold", Assets.RewardItem.RewardType.GOLD, 100), null);
            AddTrack(FlameTrackId, "Flame Path", Assets.Global.RewardTrackType.EVENT, 1, 200, 500,
                ChooseOne("50 dust or 1 card pack", Item(Assets.RewardItem.RewardType.DUST, 50), Item(Assets.RewardItem.RewardType.BOOSTER, 1)), null,
                Amounts("2 card packs", Assets.RewardItem.RewardType.BOOSTER, 2), null,
                Amounts("100 dust", Assets.RewardItem.RewardType.DUST, 100), null);

            QuestDataModel snowball = Quest("Snowball Fight", "Win 3 games during the fair.", 1, 3, 800, QuestPoolType.EVENT);
            QuestDataModel warmUp = Quest("Fair Warm-up", "Play 2 games to start the fair's story.", 0, 2, 500, QuestPoolType.EVENT);
            // Quest puts every quest on the GLOBAL track, so the event quests are switched here.
            snowball.RewardTrackType = RewardTrackType.EVENT;
            warmUp.RewardTrackType = RewardTrackType.EVENT;
            warmUp.IsChainQuest = true;
            // The event quests go to QuestManager, not to the quest log tiles.
            QuestManager.Get().AddQuest(snowball);
            QuestManager.Get().AddQuest(warmUp);
        }

        /// <summary>
        /// Level 2 of 3 with both reached levels claimed, so the tavern guide can be seen.
        /// </summary>
        private static void AddApprenticeTrack(JournalHost host)
        {
            // The level records get IDs 201 to 203 from track ID 2.
            RewardTrack track = AddTrack(ApprenticeTrackId, "Apprentice Track", Assets.Global.RewardTrackType.APPRENTICE, 2, 100, 300,
                Amounts("50 gold", Assets.RewardItem.RewardType.GOLD, 50), null,
                Amounts("1 card pack", Assets.RewardItem.RewardType.BOOSTER, 1), null,
                Amounts("100 gold", Assets.RewardItem.RewardType.GOLD, 100), null);
            track.GetPlayerRewardTrackLevelState(1).FreeRewardStatus = (int)RewardTrack.RewardStatus.CLAIMED;
            track.GetPlayerRewardTrackLevelState(2).FreeRewardStatus = (int)RewardTrack.RewardStatus.CLAIMED;
            // Child finds the TavernGuide object the host already gave a TavernGuideTabDisplay,
            // rather than making a second one.
            GameObject guide = JournalHost.Child(host.Widget.gameObject, "Root/JournalInnerTrayManager/JournalInnerTrayManager/Root/TavernGuide");
            host.AddText(guide, "Title", "GLUE_TAVERN_GUIDE_TITLE");
            host.AddText(guide, "Body", "GLUE_TAVERN_GUIDE_BODY");
        }

        /// <summary>
        /// Two categories. Adventure's Journeys subcategory has 13 achievements in two sections:
        /// claimed ones, a claimable plain reward (101), a claimable choice with a deck among it
        /// (102), a tiered one and ones in progress. Seven are completed in all.
        /// </summary>
        private static void AddAchievements()
        {
            // Both lists are shared: every achievement given gold points at the one record. Choice
            // mixes two plain items with template 402 from AddRewardTracks.
            RewardListDbfRecord gold = Amounts("100 gold", Assets.RewardItem.RewardType.GOLD, 100);
            RewardListDbfRecord choice = ChooseOne("2 card packs, 100 dust or a deck",
                Item(Assets.RewardItem.RewardType.BOOSTER, 2), Item(Assets.RewardItem.RewardType.DUST, 100), DeckReward(402));
            // By the status rule in Achievement, 101 and 102 come out COMPLETED and unclaimed, 104
            // and 106 come out ACTIVE, and 103, 105 and 107 come out CLAIMED.
            var journeys = new DataModelList<AchievementDataModel>
            {
                Achievement(101, "First Steps", "Win your first game.", 10, 1, 1, "2026-11-20", false, gold),
                Achievement(102, "Explorer", "Visit every mode.", 10, 4, 4, "2026-11-25", false, choice),
                Achievement(103, "Veteran", "Win 50 games.", 10, 50, 50, "2026-11-05", true, gold),
                Achievement(104, "Champion", "Win 100 games.", 20, 37, 100, "", false, gold),
                Achievement(105, "Traveller", "Play a game in 3 modes.", 5, 3, 3, "2026-11-10", true, gold),
                Achievement(106, "Wanderer", "Play a game in 5 modes.", 5, 2, 5, "", false, gold),
                Achievement(107, "Pathfinder", "Finish a puzzle.", 5, 1, 1, "2026-11-12", true, gold),
            };
            // journeys[2] is Veteran (103), the tiered one, set at tier 2 of 3.
            journeys[2].Tier = 2;
            journeys[2].MaxTier = 3;
            // Battles becomes the second section of Journeys, not a subcategory of its own.
            var battles = new DataModelList<AchievementDataModel>
            {
                Achievement(108, "Brawler", "Deal 1000 damage.", 5, 1000, 1000, "2026-11-15", true, gold),
                Achievement(109, "Defender", "Restore 500 health.", 5, 120, 500, "", false, gold),
                Achievement(110, "Summoner", "Summon 200 minions.", 5, 80, 200, "", false, gold),
                Achievement(111, "Spellcaster", "Cast 300 spells.", 5, 300, 300, "2026-11-18", true, gold),
                Achievement(112, "Collector", "Open 10 card packs.", 5, 4, 10, "", false, gold),
                Achievement(113, "Crafter", "Craft a card.", 5, 0, 1, "", false, gold),
            };
            var rivals = new DataModelList<AchievementDataModel>
            {
                Achievement(114, "Rival", "Beat a friend.", 10, 0, 1, "", false, gold),
            };
            var heroes = new DataModelList<AchievementDataModel>
            {
                Achievement(115, "Hero Fan", "Win with every hero.", 10, 4, 10, "", false, gold),
            };
            // Categories are added in this order: Adventure with Journeys and Rivals, then
            // Gameplay with Heroes.
            AchievementManager.Get().AddCategory(Category("Adventure", Subcategory("Journeys", journeys, battles), Subcategory("Rivals", rivals)));
            AchievementManager.Get().AddCategory(Category("Gameplay", Subcategory("Heroes", heroes)));
        }

        /// <summary>
        /// Every quest starts on the GLOBAL track; callers change RewardTrackType where they need
        /// to.
        /// </summary>
        private static QuestDataModel Quest(string name, string description, int progress, int quota, int xp, QuestPoolType pool)
        {
            return new QuestDataModel
            {
                Name = name,
                Description = description,
                Progress = progress,
                Quota = quota,
                RewardTrackXp = xp,
                PoolType = pool,
                RewardTrackType = RewardTrackType.GLOBAL,
            };
        }

        /// <summary>
        /// A track at that level and XP; rewards holds a free and a paid reward list (or null) for
        /// each level in turn, with 500 more XP needed a level.
        /// </summary>
        private static RewardTrack AddTrack(int id, string name, Assets.Global.RewardTrackType type, int level, int xp, int xpNeeded, params RewardListDbfRecord[] rewards)
        {
            // An odd count of lists drops the last one. rewards.Length / 2 levels are made, and
            // LevelCapSoft equals that number.
            var record = new RewardTrackDbfRecord { ID = id, Name = new DbfLocValue(name), LevelCapSoft = rewards.Length / 2 };
            for (int i = 0; i < rewards.Length / 2; i++)
            {
                // Level i+1 gets ID id*100+i+1 and needs 500*(i+1) XP in its record, so level 3 of
                // track 2 has ID 203 and needs 1500. The xpNeeded argument only goes to the data
                // model.
                record.Levels.Add(new RewardTrackLevelDbfRecord
                {
                    ID = id * 100 + i + 1,
                    RewardTrackId = id,
                    Level = i + 1,
                    XpNeeded = 500 * (i + 1),
                    FreeRewardListRecord = rewards[2 * i],
                    PaidRewardListRecord = rewards[2 * i + 1],
                });
            }
            GameDbf.RewardTrack.AddRecord(record);
            // The record goes to GameDbf first. Then the track built from it, with its current
            // level and XP, goes to RewardTrackManager.
            var track = new RewardTrack(record, new RewardTrackDataModel { RewardTrackId = id, RewardTrackType = type, Level = level, Xp = xp, XpNeeded = xpNeeded });
            RewardTrackManager.Get().AddRewardTrack(track);
            return track;
        }

        private static RewardListDbfRecord Amounts(string description, Assets.RewardItem.RewardType type, int quantity)
        {
            // A single item, shown as a plain reward rather than a choice.
            return RewardList(description, false, Item(type, quantity));
        }

        private static RewardListDbfRecord ChooseOne(string description, params RewardItemDbfRecord[] items)
        {
            return RewardList(description, true, items);
        }

        /// <summary>
        /// The caller builds the items before this runs, so a list's ID is higher than the IDs of
        /// its items.
        /// </summary>
        private static RewardListDbfRecord RewardList(string description, bool chooseOne, params RewardItemDbfRecord[] items)
        {
            return new RewardListDbfRecord { ID = s_nextRecordId++, Description = new DbfLocValue(description), ChooseOne = chooseOne, RewardItems = new List<RewardItemDbfRecord>(items) };
        }

        private static RewardItemDbfRecord Item(Assets.RewardItem.RewardType type, int quantity)
        {
            // Every item is added to GameDbf.RewardItem when it is made, whether it ends up in a
            // track, an achievement or a choice.
            var item = new RewardItemDbfRecord { ID = s_nextRecordId++, RewardType = type, Quantity = quantity };
            GameDbf.RewardItem.AddRecord(item);
            return item;
        }

        private static RewardItemDbfRecord CardReward(int cardDbId)
        {
            RewardItemDbfRecord item = Item(Assets.RewardItem.RewardType.HERO_SKIN, 1);
            // A hero skin item whose card comes from GameDbf.Card, so AddCard must run first for
            // that ID.
            item.CardRecord = GameDbf.Card.GetRecord(cardDbId);
            return item;
        }

        private static RewardItemDbfRecord DeckReward(int deckTemplateId)
        {
            RewardItemDbfRecord item = Item(Assets.RewardItem.RewardType.DECK, 1);
            // Only the template ID is stored on the item.
            item.DeckTemplateId = deckTemplateId;
            return item;
        }

        private static void AddCard(int dbId, string cardId, string name)
        {
            GameDbf.Card.AddRecord(new CardDbfRecord { ID = dbId, CardId = cardId, Name = new DbfLocValue(name) });
        }

        private static void AddTemplateDeck(int deckId, int templateId, string name, string card1, int count1, string card2, int count2)
        {
            // The Dbf record links the template ID to the deck ID, and the card counts are stored
            // under the deck ID.
            GameDbf.DeckTemplate.AddRecord(new DeckTemplateDbfRecord { ID = templateId, DeckId = deckId, Name = new DbfLocValue(name) });
            var deck = new CollectionManager.TemplateDeck();
            deck.Cards[card1] = count1;
            deck.Cards[card2] = count2;
            CollectionManager.Get().AddTemplateDeck(deckId, deck);
        }

        /// <summary>
        /// Claimed wins; otherwise a non-empty completion date means COMPLETED, and anything else
        /// is ACTIVE. Champion (104: empty date, not claimed) comes out ACTIVE. Each call adds its
        /// own Dbf record linking the ID to the reward list, while the data model keeps only the
        /// list's description, as RewardSummary.
        /// </summary>
        private static AchievementDataModel Achievement(int id, string name, string description, int points, int progress, int quota, string completionDate, bool claimed, RewardListDbfRecord reward)
        {
            GameDbf.Achievement.AddRecord(new AchievementDbfRecord { ID = id, RewardListRecord = reward });
            return new AchievementDataModel
            {
                ID = id,
                Name = name,
                Description = description,
                Points = points,
                Progress = progress,
                Quota = quota,
                CompletionDate = completionDate,
                Status = claimed ? AchievementManager.AchievementStatus.CLAIMED
                    : completionDate != "" ? AchievementManager.AchievementStatus.COMPLETED : AchievementManager.AchievementStatus.ACTIVE,
                RewardSummary = reward.Description.GetString(),
            };
        }

        private static AchievementSubcategoryDataModel Subcategory(string name, params DataModelList<AchievementDataModel>[] sections)
        {
            // Each list passed becomes one section, in the order given.
            var subcategory = new AchievementSubcategoryDataModel { Name = name };
            foreach (DataModelList<AchievementDataModel> achievements in sections)
            {
                subcategory.Sections.Sections.Add(new AchievementSectionDataModel { Achievements = new AchievementListDataModel { Achievements = achievements } });
            }
            return subcategory;
        }

        private static AchievementCategoryDataModel Category(string name, params AchievementSubcategoryDataModel[] subcategories)
        {
            // Subcategories keep the order they are passed in.
            var category = new AchievementCategoryDataModel { Name = name };
            category.Subcategories.Subcategories.AddRange(subcategories);
            return category;
        }
    }
}
