/*
 * Gives a keyboard-and-speech interface to the game's journal by keeping its own state machine
 * alongside the on-screen journal widget. OnJournalOpened stores the widget and track type and
 * builds a main menu. Each option either clicks one of the widget's tab buttons, after which
 * OnTabChanged builds that tab's menu, or builds a submenu directly, as the rewards option does.
 * m_curState picks which menu HandleAccessibleInput and GetAccessibleHelp hand off to, and it also
 * decides whether GetRewardTrack returns the event track, so state must be set before the track
 * helpers run. Game callbacks for quest abandon, reroll, track reward acknowledgement and
 * achievement claims come back in through the internal methods and rebuild or reread the matching
 * list.
 */
using Blizzard.T5.AssetManager;
using Hearthstone.DataModels;
using Hearthstone.Progression;
using Hearthstone.UI;
using PegasusUtil;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Assets.QuestPool;

namespace Accessibility
{
    /// <summary>
    /// One shared instance is reached through Get; it is registered with AccessibilityMgr when the
    /// journal opens and removed when it closes, and between those calls its fields carry the state
    /// of every submenu.
    /// </summary>
    class AccessibleJournal : AccessibleUI
    {
        /// <summary>
        /// The current value picks the one menu or list that receives input and supplies help text,
        /// and the event-related values also steer GetRewardTrack to the current event track
        /// instead of the journal's own track.
        /// </summary>
        enum State
        {
            LOADING,
            MAIN_MENU,
            QUESTS_MENU,
            READING_DAILY_QUESTS,
            READING_WEEKLY_QUESTS,
            REWARDS_TRACK_MENU,
            CLAIMING_REWARD,
            CHOOSING_REWARD,
            BROWSING_CHOOSE_ONE_DECK_REWARD,
            CONFIRMING_DECK_CHOICE,
            ACHIEVEMENT_CATEGORY_MENU,
            ACHIEVEMENT_SUBCATEGORY_MENU,
            ACHIEVEMENT_LIST,
            VIEWING_ACHIEVEMENT,
            CLAIMING_ACHIEVEMENT,
            VIEWING_EVENT,
            EVENT_REWARD_TRACK,
            CHOOSING_EVENT_REWARD_TRACK,
            EVENT_QUESTS,
            CLAIMING_EVENT_REWARD,
        }

        /// <summary>
        /// Holds the tab index last passed to OnTabChanged; it stays -1 until that method first
        /// records one.
        /// </summary>
        int m_prevTabIndex = -1;
        /// <summary>
        /// LOADING is the value after Reset and while the event tab is settling; in that state
        /// GetAccessibleHelp returns the global loading text and input is not passed to any menu.
        /// </summary>
        private State m_curState = State.LOADING;

        /// <summary>
        /// Every child lookup in this class, including the button manager, the inner tray and the
        /// quest log, is a path search under this widget's transform, so it must be set before any
        /// Read method runs.
        /// </summary>
        Hearthstone.UI.Widget m_JournalWidget = null;

        AccessibleMenu m_mainMenu;

        AccessibleMenu m_questsMenu = null;
        AccessibleListOfItems<AccessibleQuest> m_dailyQuests = null;
        AccessibleListOfItems<AccessibleQuest> m_weeklyQuests = null;

        AccessibleMenu m_rewardsTrackMenu = null;
        /// <summary>
        /// Set on each open; ReadJournal branches on it to choose the journal layout, and
        /// GetRewardTrack returns this track type whenever the state is not an event state.
        /// </summary>
        Assets.Global.RewardTrackType m_rewardTrackType;

        AccessibleMenu m_achievementTabSelectorMenu = null;
        AccessibleMenu m_achievementSubcategoryMenu = null;
        AccessibleListOfItems<AccessibleMultilineText> m_achievementListMenu = null;
        AccessibleMenu m_achievementViewer = null;
        AccessibleMenu m_eventMenu = null;

        AccessibleHorizontalMenu<AccessibleMultilineText> m_chooseRewardTrackMenu = null;
        AccessibleListOfItems<AccessibleQuest> m_eventQuests = null;
        

        /// <summary>
        /// Shared by track and achievement choose-one claims; whichever item it is reading when
        /// CONFIRM is pressed becomes the chosen reward, including after the player browses a deck
        /// and comes back.
        /// </summary>
        AccessibleListOfItems<AccessibleRewardItemDataModel> m_chooseOneRewards = null;
        /// <summary>
        /// Cards of the deck reward currently being browsed, one entry per deck slot.
        /// </summary>
        AccessibleListOfItems<AccessibleEditingDeckCard> m_curDeck = null;
        /// <summary>
        /// Stored so the subcategory list's back action can rebuild the category menu it came from.
        /// </summary>
        Hearthstone.DataModels.AchievementCategoryDataModel m_currentCategory = null;
        /// <summary>
        /// Null means the recent-achievements view is active; OnAchievementClaimed uses this to
        /// decide which list to rebuild.
        /// </summary>
        Hearthstone.DataModels.AchievementSubcategoryDataModel m_currentSubcategory = null;
        /// <summary>
        /// Kept in the same order as the items of m_achievementListMenu, so the index of the item
        /// being read maps straight to the achievement whose ID is claimed.
        /// </summary>
        DataModelList<AchievementDataModel> m_currentAchievementList = null;

        /// <summary>
        /// True while the pending choose-one reward came from an achievement; confirming then sends
        /// an achievement claim instead of a track claim.
        /// </summary>
        bool m_achievementChooseOne = false;
        /// <summary>
        /// True when the pending choose-one reward came from the event track, which keeps
        /// GetRewardTrack on the event track through CHOOSING_REWARD and CONFIRMING_DECK_CHOICE.
        /// </summary>
        bool m_eventChooseOne = false;
        /// <summary>
        /// ID of the achievement whose reward is being claimed; ClaimAchievementChooseOneReward
        /// sends it with the chosen asset.
        /// </summary>
        int m_currentAchievement = -1;

        private static AccessibleJournal s_instance = new AccessibleJournal();
        internal static AccessibleJournal Get()
        {
            return s_instance;
        }

        /// <summary>
        /// The track type is stored before Reset and ReadJournal because ReadJournal branches on
        /// it, and the widget is stored before ReadJournal because the button lookups search under
        /// it.
        /// </summary>
        public void OnJournalOpened(Hearthstone.UI.Widget widget, Assets.Global.RewardTrackType rewardTrackType)
        {
            m_rewardTrackType = rewardTrackType;
            // Only the main and quest menus are cleared here; the achievement category menu is
            // kept and reused by ReadAchievementCats on later opens.
            Reset();
            m_JournalWidget = widget;
            AccessibilityMgr.ShowUI(this);
            
            ReadJournal();
        }

        void Reset()
        {
            m_mainMenu = null;
            m_questsMenu = null;
            m_dailyQuests = null;
            m_weeklyQuests = null;
            m_curState = State.LOADING;
        }

        /// <summary>
        /// Only unregisters the UI; fields and state are left as they are until the next
        /// OnJournalOpened resets them.
        /// </summary>
        public void OnJournalClosed()
        {
            AccessibilityMgr.HideUI(this);
        }

        /// <summary>
        /// Most top-level submenus use this as their go-back action, and it rebuilds the main menu
        /// from scratch each time, so options that depend on game state, such as the event tab or
        /// the tavern guide, are rechecked on every return.
        /// </summary>
        internal void ReadJournal()
        {
            if(m_rewardTrackType == Assets.Global.RewardTrackType.BATTLEGROUNDS)
            {
                ReadBattlegroundsJournal();
            }
            else if (m_rewardTrackType == Assets.Global.RewardTrackType.APPRENTICE)
            {
                ReadApprenticeJournal();
            }
            else
            {
                ReadGlobalJournal();
            }
        }

        private void ReadBattlegroundsJournal()
        {
        }

        /// <summary>
        /// Option order is Event first (only while a special event is running), then Quests,
        /// Rewards and Achievements; Rewards opens its menu directly instead of clicking the
        /// rewards tab.
        /// </summary>
        private void ReadGlobalJournal()
        {
            GameObject buttonManager = GetButtonManager();

            // Buttons are looked up once per call and captured by the option lambdas, so each
            // rebuild of the menu picks up the current button objects.
            PegUIElement questButton        = AccessibleWidgetUtils.GetPegUIElement(buttonManager, "QuestButton/JournalButtonTab/Root");
            PegUIElement rewardsTrackButton = AccessibleWidgetUtils.GetPegUIElement(buttonManager, "RewardButton/JournalButtonTab/Root");
            PegUIElement achievementButton  = AccessibleWidgetUtils.GetPegUIElement(buttonManager, "AchievementButton/JournalButtonTab/Root");
            PegUIElement profileButton      = AccessibleWidgetUtils.GetPegUIElement(buttonManager, "ProfileButton/JournalButtonTab/Root");
            PegUIElement eventButton        = AccessibleWidgetUtils.GetPegUIElement(buttonManager, "Events_WaxSeal");

            // CloseJournal is the menu's go-back action, so backing out of the main menu hides the
            // journal widget.
            m_mainMenu = new AccessibleMenu(this, LocalizationUtils.Get(LocalizationKey.GLOBAL_JOURNAL), CloseJournal);

            if (Hearthstone.Progression.SpecialEventManager.Get().GetCurrentSpecialEvent() != null)
            {
                m_mainMenu.AddOption(GameStrings.Get("GLUE_PROGRESSION_EVENT_TAB_TITLE"), () => SwitchToTab(Hearthstone.Progression.JournalTrayDisplay.JournalTab.Event, eventButton));
            }

            m_mainMenu.AddOption(GameStrings.Get("GLUE_PROGRESSION_QUESTS_TITLE"),       () => SwitchToTab(Hearthstone.Progression.JournalTrayDisplay.JournalTab.Quest, questButton));
            m_mainMenu.AddOption(GameStrings.Get("GLUE_PROGRESSION_REWARDS_TITLE"),      () => ReadRewardsTrack());
            m_mainMenu.AddOption(GameStrings.Get("GLUE_PROGRESSION_ACHIEVEMENTS_TITLE"), () => SwitchToTab(Hearthstone.Progression.JournalTrayDisplay.JournalTab.Achievment, achievementButton));

            ReadMainMenu();
        }

        /// <summary>
        /// The apprentice layout offers either the Tavern Guide or, once the guide has been
        /// completed, Quests, and always ends with Rewards.
        /// </summary>
        private void ReadApprenticeJournal()
        {
            GameObject buttonManager = GetButtonManager();
            PegUIElement tavernGuideButton = AccessibleWidgetUtils.GetPegUIElement(buttonManager, "TavernGuideButton/JournalButtonTab/Root");
            PegUIElement questButton = AccessibleWidgetUtils.GetPegUIElement(buttonManager, "QuestButton/JournalButtonTab/Root");

            m_mainMenu = new AccessibleMenu(this, LocalizationUtils.Get(LocalizationKey.GLOBAL_JOURNAL), CloseJournal);

            // When the guide is shown, no Quests option is added in the same menu.
            if (CanSeeTavernGuide())
            {
                m_mainMenu.AddOption(GameStrings.Get("GLUE_PROGRESSION_TAVERN_GUIDE_TITLE"),
                    () => SwitchToTab(Hearthstone.Progression.JournalTrayDisplay.JournalTab.TavernGuide, tavernGuideButton));
            }
            else
            {
                long completedTavernGuide;
                // If the subkey cannot be read, no Quests option is added and the menu holds only
                // Rewards.
                if (GameSaveDataManager.Get().GetSubkeyValue(
                    GameSaveKeyId.PLAYER_FLAGS,
                    GameSaveKeySubkeyId.PLAYER_FLAGS_HAS_COMPLETED_TAVERN_GUIDE,
                    out completedTavernGuide))
                {
                    // Only the exact value 1 counts as completed; any other stored value also
                    // leaves Quests out.
                    if (completedTavernGuide == 1)
                    {
                        m_mainMenu.AddOption(GameStrings.Get("GLUE_PROGRESSION_QUESTS_TITLE"),
                            () => SwitchToTab(Hearthstone.Progression.JournalTrayDisplay.JournalTab.Quest, questButton));
                    }
                }
            }

            m_mainMenu.AddOption(GameStrings.Get("GLUE_PROGRESSION_REWARDS_TITLE"),
                () => ReadRewardsTrack());

            ReadMainMenu();
        }

        /// <summary>
        /// If the target tab is already active, clicking would bring no tab change to react to, so
        /// OnTabChanged is run directly as a coroutine on the widget with the widget's current meta
        /// data model; otherwise only the tab button is clicked and this method reads nothing
        /// itself.
        /// </summary>
        private void SwitchToTab(Hearthstone.Progression.JournalTrayDisplay.JournalTab target, PegUIElement switchButton)
        {
            if (m_JournalWidget.GetComponentInChildren<Hearthstone.Progression.JournalTrayDisplay>().GetActiveJournalTab() == target)
            {
                m_JournalWidget.StartCoroutine(OnTabChanged(m_JournalWidget.GetDataModel<JournalMetaDataModel>()));
                return;
            }

            AccessibleWidgetUtils.ClickButton(switchButton);
        }

        /// <summary>
        /// At apprentice level 2 or below the guide is visible only when there are no unclaimed
        /// apprentice rewards; above level 2 it follows the tavern guide manager. For example,
        /// level 1 with one unclaimed reward gives false, so ReadApprenticeJournal falls through to
        /// the completed-guide check.
        /// </summary>
        private bool CanSeeTavernGuide()
        {
            int apprenticeLevel = Hearthstone.Progression.RewardTrackManager.Get().GetApprenticeTrackLevel();
            if (apprenticeLevel <= 2)
                return !Hearthstone.Progression.RewardTrackManager.Get().HasAnyUnclaimedApprenticeRewards();
            return Hearthstone.Progression.TavernGuideManager.Get().IsTavernGuideActive();
        }

        /// <summary>
        /// The state is set after the menu starts reading so input goes to the main menu from the
        /// next frame on.
        /// </summary>
        private void ReadMainMenu()
        {
            m_mainMenu.StartReading();
            m_curState = State.MAIN_MENU;
        }

        /// <summary>
        /// Runs as a coroutine so the event branch can wait; the tab index is compared against each
        /// journal tab value cast to int, and each matching branch builds that tab's menu.
        /// </summary>
        internal IEnumerator OnTabChanged(Hearthstone.DataModels.JournalMetaDataModel data)
        {
            if(m_prevTabIndex == data.TabIndex)
            {
                yield return null;
            }
            // Records the tab so the next call can compare against it.
            m_prevTabIndex = data.TabIndex;
            AccessibilityUtils.LogDebug($"AccessibleJournal.OnTabChanged({data.TabIndex})");
            if (data.TabIndex == (int)Hearthstone.Progression.JournalTrayDisplay.JournalTab.Achievment)
            {
                ReadAchievementCats();
            }
            if(data.TabIndex == (int)Hearthstone.Progression.JournalTrayDisplay.JournalTab.Quest)
            {
                ReadQuestLog();
            }
            if (data.TabIndex == (int)Hearthstone.Progression.JournalTrayDisplay.JournalTab.Event)
            {
                // The event tab takes a while to settle, so wait in a loading state before building its menu
                m_curState = State.LOADING;
                yield return new WaitForSeconds(1.3f);
                ReadEventTab();
            }
            if(data.TabIndex == (int)Hearthstone.Progression.JournalTrayDisplay.JournalTab.TavernGuide)
            {
                // The null-conditional call means nothing is read if the tavern guide display is
                // not found under the widget.
                m_JournalWidget.GetComponentInChildren<Hearthstone.Progression.TavernGuideTabDisplay>()
                    ?.ReadTavernGuide();
            }
        }

        /// <summary>
        /// Walks fixed child paths from the inner tray to the daily and weekly quest lists and
        /// their title texts, then turns each list's tiles into readable quests.
        /// </summary>
        private void ReadQuestLog()
        {
            GameObject questLog = AccessibleUnityUtils.GetChildObject(GetJournalInnerTrayManager(), "Root/QuestLog/QuestLog");
            GameObject dailyQuestLog = AccessibleUnityUtils.GetChildObject(questLog.gameObject, "Root/DailySpecific");
            GameObject weeklyQuestLog = AccessibleUnityUtils.GetChildObject(questLog.gameObject, "Root/WeeklySpecific");
            GameObject dailyQuestList = AccessibleUnityUtils.GetChildObject(dailyQuestLog, "DailyQuestList/QuestList");
            GameObject weeklyQuestList = AccessibleUnityUtils.GetChildObject(weeklyQuestLog, "WeeklyQuestList/QuestList");
            GameObject dailyPoolTitleGO = AccessibleUnityUtils.GetChildObject(dailyQuestLog, "DailyTitle_Text");
            GameObject weeklyPoolTitleGO = AccessibleUnityUtils.GetChildObject(weeklyQuestLog, "WeeklyTitle_Text");

            List<Hearthstone.Progression.QuestTile> dailyQuestTiles = GetQuestTiles(dailyQuestList);
            List<Hearthstone.Progression.QuestTile> weeklyQuestTiles = GetQuestTiles(weeklyQuestList);

            var dailyQuests = CreateQuestsFromQuestTiles(dailyQuestTiles);
            var weeklyQuests = CreateQuestsFromQuestTiles(weeklyQuestTiles);

            // With no quests in either pool, only a message is spoken and the state is left
            // unchanged.
            if (dailyQuests.Count == 0 && weeklyQuests.Count == 0)
            {
                AccessibilityMgr.Output(this, LocalizationUtils.Get(LocalizationKey.UI_QUEST_LOG_NO_QUESTS));
                return;
            }

            // If Daily quest title is not active, Dailies isn't visible
            // Thus the tab is showing the weekly quests and we can just read them
            if (!dailyPoolTitleGO.activeInHierarchy)
            {
                // Weekly quests are appended after the daily ones, so with 0 daily tiles and 3
                // weekly tiles the single list holds the 3 weekly quests under the daily state.
                dailyQuests.AddRange(weeklyQuests);
                // This path builds no pool menu, so backing out of the list returns to the journal
                // through ReadQuestsOrJournal when m_questsMenu is null.
                m_dailyQuests = new AccessibleListOfItems<AccessibleQuest>(this, dailyQuests);
                ReadQuests(m_dailyQuests, State.READING_DAILY_QUESTS);
                return;
            }

            // Create the quest menu that allows user to swap quest pools

            m_dailyQuests = new AccessibleListOfItems<AccessibleQuest>(this, dailyQuests);
            m_weeklyQuests = new AccessibleListOfItems<AccessibleQuest>(this, weeklyQuests);

            // The pool menu has an empty title and returns to the journal on back; each option
            // starts reading one pool and sets the matching reading state.
            m_questsMenu = new AccessibleMenu(this, "", this.ReadJournal);
            m_questsMenu.AddOption(GetQuestPoolName(dailyPoolTitleGO), () => ReadQuests(m_dailyQuests, State.READING_DAILY_QUESTS));
            m_questsMenu.AddOption(GetQuestPoolName(weeklyPoolTitleGO), () => ReadQuests(m_weeklyQuests, State.READING_WEEKLY_QUESTS));

            m_questsMenu.StartReading();
            m_curState = State.QUESTS_MENU;
        }

        /// <summary>
        /// Restarts reading the current pool's existing list; no new list is built from the tiles
        /// here.
        /// </summary>
        internal void OnQuestRerolled(QuestTile questTile)
        {
            RereadQuestsAfterInteract();
        }

        /// <summary>
        /// Each tile becomes one quest item in tile order; the tile itself is kept on the item so
        /// an abandoned quest can later be matched by reference.
        /// </summary>
        private List<AccessibleQuest> CreateQuestsFromQuestTiles(List<Hearthstone.Progression.QuestTile> questTiles)
        {
            var quests = new List<AccessibleQuest>();

            foreach (var qt in questTiles)
            {
                quests.Add(new AccessibleQuest(this, qt.GetQuestDataModel(), qt));
            }

            return quests;
        }

        private void ReadQuests(AccessibleListOfItems<AccessibleQuest> quests, State state)
        {
            quests.StartReading();
            m_curState = state;
        }

        /// <summary>
        /// The title's text holds a localization key, so it is passed through GameStrings.Get; an
        /// empty string is returned when the object has no UberText.
        /// </summary>
        private string GetQuestPoolName(GameObject titleGO)
        {
            UberText uber = titleGO.GetComponent<UberText>();

            if (uber != null)
            {
                // GameStrings.Get() is needed because titleGO only has the locKey - the value gets replaced during runtime
                return GameStrings.Get(uber.Text);
            }

            return "";
        }

        /// <summary>
        /// A null list object gives an empty list. Each direct child of the list's Root is checked
        /// for a child named QuestTile carrying a QuestTile component, and children lacking either
        /// are skipped, so the result follows hierarchy order.
        /// </summary>
        private List<Hearthstone.Progression.QuestTile> GetQuestTiles(GameObject questList)
        {
            var list = new List<Hearthstone.Progression.QuestTile>();

            if (questList == null)
            {
                return list;
            }

            Transform root = questList.transform.Find("Root");

            // Find quest tile objects
            for (int i = 0; i < root.childCount; i++)
            {
                Transform questTileParent = root.GetChild(i).Find("QuestTile");

                if (questTileParent != null)
                {
                    var questTile = questTileParent.GetComponent<Hearthstone.Progression.QuestTile>();
                    
                    if (questTile != null)
                    {
                        list.Add(questTile);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Used when BACK is pressed in a quest list: it returns to the pool menu when one was
        /// built, otherwise to the journal main menu.
        /// </summary>
        private void ReadQuestsOrJournal()
        {
            // If quests menu is not null, Daily and Weekly Quests quest pools are available
            if (m_questsMenu != null){
                m_questsMenu.StartReading();
                m_curState = State.QUESTS_MENU;
            }
            else
            {
                ReadJournal();
            }
        }

        /// <summary>
        /// ShowUI is called first to take the UI back. The abandoned tile is removed from whichever
        /// list holds it, and an emptied list sends the user back to the journal. For example, a
        /// daily list of 1 drops to 0 and ReadJournal runs; a daily list of 2 drops to 1, the
        /// weekly list is then also searched, and reading resumes.
        /// </summary>
        internal void OnQuestAbandoned(Hearthstone.Progression.QuestTile questTile)
        {
            AccessibilityMgr.ShowUI(this);

            if (RefreshMenuAfterAbandonIfNeeded(m_dailyQuests, questTile) && m_dailyQuests.Count == 0)
            {
                ReadJournal();
                return;
            }
            else if (RefreshMenuAfterAbandonIfNeeded(m_weeklyQuests, questTile) && m_weeklyQuests.Count == 0)
            {
                ReadJournal();
                return;
            }
            RereadQuestsAfterInteract();
            return;
        }

        /// <summary>
        /// Matches by QuestTile reference and returns true only when an item was found and removed;
        /// a null list returns false.
        /// </summary>
        private bool RefreshMenuAfterAbandonIfNeeded(AccessibleListOfItems<AccessibleQuest> quests, Hearthstone.Progression.QuestTile abandonedQuest)
        {
            if (quests == null)
            {
                return false;
            }

            var abandonedItem = quests.Items.Find(q => q.GetQuestTile() == abandonedQuest);

            if (abandonedItem != null)
            {
                quests.RemoveItem(abandonedItem);

                return true;
            }

            return false;
        }

        /// <summary>
        /// The game has returned to a quest pool, so the UI is taken back before reading resumes.
        /// </summary>
        internal void OnQuestAbandonCancel()
        {
            AccessibilityMgr.ShowUI(this);

            // Screen has returned to a quest pool
            RereadQuestsAfterInteract();
        }

        /// <summary>
        /// Only acts in the two quest-reading states; in any other state nothing is spoken.
        /// </summary>
        private void RereadQuestsAfterInteract()
        {
            if (m_curState == State.READING_DAILY_QUESTS)
            {
                m_dailyQuests.StartReading();
            }
            else if (m_curState == State.READING_WEEKLY_QUESTS)
            {
                m_weeklyQuests.StartReading();
            }
        }

        private GameObject GetJournalInnerTrayManager()
        {
            // The path must exist under the widget: Find returns null otherwise and reading
            // .gameObject then throws.
            return m_JournalWidget.transform.Find("Root/JournalInnerTrayManager/JournalInnerTrayManager").gameObject;
        }

        private GameObject GetButtonManager()
        {
            return m_JournalWidget.transform.Find("Root/ButtonManager").gameObject;
        }

        private void CloseJournal()
        {
            // Sends the widget's HIDE event.
            this.m_JournalWidget.TriggerEvent("HIDE");
        }

        private void ReadEventTab(bool delay = true)
        {
            // The state is set before the menu is built so that GetRewardTrack uses the event
            // track and ReadRewardsTrack, if chosen from the event menu, switches to
            // EVENT_REWARD_TRACK.
            var eventData = Hearthstone.Progression.SpecialEventManager.Get().GetEventDataModelForCurrentEvent();
            m_curState = State.VIEWING_EVENT;
            // Event information is stored in Scene_ProgressionTest => OverlayUI => UICanvasHeightScale =>
            // Center => ClosedEnvelopeParent Popup Bone => LetterContentsParent => LetterContents =>
            // EventLetterContents

            // But if you've already clicked the envelope, it is in Scene_MiniSet => OverlayUI =>
            // UICanvasHeightScale => Center => LetterContentsParent Popup Bone => LetterContentsParent =>
            // LetterContents => EventLetterComponents

            var closedLetter = OverlayUI.Get().transform.Find("UICanvasHeightScale/Center/ClosedEnvelopeParent Popup Bone/ClosedEnvelopeParent/ClosedEnvelope/ClosedEnvelope/Clickable");
            // With no closed envelope in the overlay, the event menu is built at once.
            if (closedLetter == null)
            {
                eventMainMenu(eventData);
                return;
            }
            // If the user has already opened the eventdata, we have to trigger release multiple times
            // To read the contents of the letter
            
            PegUIElement oldLetter = closedLetter.GetComponent<PegUIElement>();

            if (oldLetter != null)
            {
                // Six release and press pairs are sent to the envelope's clickable element before
                // the open letter is read.
                for (int i = 0; i < 6; i++)
                {
                    oldLetter.TriggerRelease();
                    oldLetter.TriggerPress();
                }
                
                // The coroutine runs on the overlay object, not the journal widget.
                OverlayUI.Get().StartCoroutine(ReadOpenLetter(eventData, oldLetter));
            }
            else
            {
                eventMainMenu(eventData);
            }
        }

        /// <summary>
        /// Waits 1.1 seconds for the letter to appear, speaks the text of every UberText under it,
        /// waits 0.7 more seconds, sends five release and press pairs to each PegUIElement in the
        /// letter, and only then builds the event menu. The letter path must exist by then, because
        /// .gameObject is read on the Find result.
        /// </summary>
        IEnumerator ReadOpenLetter(Hearthstone.DataModels.SpecialEventDataModel dataModel, PegUIElement oldLetter)
        {
            yield return new WaitForSeconds(1.1f);
            GameObject letter = OverlayUI.Get().transform.Find("UICanvasHeightScale/Center/LetterContentsParent Popup Bone/LetterContentsParent/LetterContents/EventLetterContents").gameObject;

            AccessibleUnityUtils.DebugGameObject(letter);

            foreach (UberText ut in letter.GetComponentsInChildren<UberText>())
            {
                // Output is given a null owner here, and each text goes through GameStrings.Format
                // before it is spoken.
                AccessibilityMgr.Output(null, GameStrings.Format(ut.Text));
            }
            yield return new WaitForSeconds(0.7f);
            foreach (PegUIElement pegElement in letter.GetComponentsInChildren<PegUIElement>())
            {
                for (int i = 0; i < 5; i++)
                {
                    pegElement.TriggerRelease();
                    pegElement.TriggerPress();
                }
            }
            eventMainMenu(dataModel);
        }

        /// <summary>
        /// Needs VIEWING_EVENT already set by the caller, since this method does not change the
        /// state. An event with a non-empty track prompt and no active track (ActiveTrackId 0) gets
        /// only the track choice option; otherwise it gets Quests and Rewards, and back returns to
        /// the journal.
        /// </summary>
        void eventMainMenu(Hearthstone.DataModels.SpecialEventDataModel dataModel)
        {
            m_eventMenu = new AccessibleMenu(this, dataModel.Name, this.ReadJournal);
            if (dataModel.ChooseTrackPrompt != "" && dataModel.ActiveTrackId == 0)
            {
                m_eventMenu.AddOption(dataModel.ChooseTrackPrompt, () => ChooseEventTrack(dataModel.RewardTracks, dataModel.ChooseTrackPrompt));
            } else
            {
                m_eventMenu.AddOption(GameStrings.Get("GLUE_PROGRESSION_QUESTS_TITLE"), () => ReadEventQuests());
                m_eventMenu.AddOption(GameStrings.Get("GLUE_PROGRESSION_REWARDS_TITLE"), () => ReadRewardsTrack());
            }

            m_eventMenu.StartReading();
        }

        /// <summary>
        /// One horizontal option is built per track ID that has a database record; IDs with no
        /// record are skipped. Each option's first line is the track name, followed by one line per
        /// level giving level and XP needed, plus the free reward description when the level has a
        /// free reward list. A track with 2 levels therefore gives 3 lines.
        /// </summary>
        void ChooseEventTrack(DataModelList<int> trackList, string prompt)
        {
            m_curState = State.CHOOSING_EVENT_REWARD_TRACK;
            m_chooseRewardTrackMenu = new AccessibleHorizontalMenu<AccessibleMultilineText>(this, prompt);
            
            foreach (int track in trackList)
            {
                var strings = new List<string>();

                var rewardTrackRecord = GameDbf.RewardTrack.GetRecord(track);
                if (rewardTrackRecord != null)
                {
                    strings.Add(rewardTrackRecord.Name.GetString());

                    var levels = rewardTrackRecord.Levels;
                    foreach (RewardTrackLevelDbfRecord level in levels)
                    {
                        var rewardItemString = "";
                        if (level.FreeRewardListRecord != null)
                        {
                            // format track level information into "Level x, rewards xyz, xp"
                            rewardItemString = LocalizationUtils.Format(LocalizationKey.ACCESSIBILITY_JOURNAL_EVENT_REWARD_TRACK_DESC, level.FreeRewardListRecord.Description.GetString());
                        }

                        strings.Add(LocalizationUtils.Format(LocalizationKey.ACCESSIBILITY_JOURNAL_EVENT_REWARD_TRACK_PREVIEW, level.Level, level.XpNeeded) + rewardItemString );
                    }

                    var multilineText = new AccessibleMultilineText(this, strings);
                    // The foreach variable is a fresh variable on each iteration, so every
                    // option's lambda selects its own track ID.
                    m_chooseRewardTrackMenu.AddOption(multilineText, () => SelectTrack(track));
                }
                
            }
            m_chooseRewardTrackMenu.StartReading();
        }

        /// <summary>
        /// Without a reward track manager an error is logged and nothing changes; otherwise the
        /// chosen event track is activated and the journal main menu is rebuilt, not the event
        /// menu.
        /// </summary>
        public void SelectTrack(int id)
        {
            RewardTrackManager rewardTrackManager = RewardTrackManager.Get();
            if (rewardTrackManager == null)
            {
                Debug.LogError("[Journal] Attempting to activate a reward track without a valid RewardTrackManager.");
                return;
            }

            rewardTrackManager.SetActiveEventRewardTrack(id);
            ReadJournal();
        }

        void ReadEventQuests()
        {
            // Called from the event menu while the state is VIEWING_EVENT, so GetRewardTrack
            // returns the event track and its track type selects the quest pool.
            QuestListDataModel questListDataModel = QuestManager.Get().CreateActiveQuestsDataModel(
                QuestPoolType.EVENT, 
                (Assets.QuestPool.RewardTrackType)GetRewardTrack().TrackDataModel.RewardTrackType, 
                true
            );

            // Chain quests are moved to the front before the items are created, so reading order
            // follows this sort.
            questListDataModel.Quests.Sort(QuestManager.SortChainQuestsToFront);

            var questList = new List<AccessibleQuest>();

            foreach(var quest in questListDataModel.Quests)
            {
                // Event quests come from data models only, so they have no tile.
                var item = new AccessibleQuest(this, quest, null);
                questList.Add(item);
            }
            m_eventQuests = new AccessibleListOfItems<AccessibleQuest>(null, questList);
            // Back reruns ReadEventTab, which sets VIEWING_EVENT again and repeats the envelope
            // check before rebuilding the event menu.
            m_eventQuests.SetGoBackAction(() => ReadEventTab(false));
            m_curState = State.EVENT_QUESTS;
            m_eventQuests.StartReading();
        }

        /// <summary>
        /// Each frame, input goes to the menu or list that belongs to the current state. BACK in a
        /// quest list is handled before the list sees the key. LOADING, CLAIMING_REWARD,
        /// CLAIMING_EVENT_REWARD, VIEWING_ACHIEVEMENT and CLAIMING_ACHIEVEMENT match no branch, so
        /// input in them does nothing.
        /// </summary>
        public void HandleAccessibleInput()
        {
            if (m_curState == State.READING_DAILY_QUESTS || m_curState == State.READING_WEEKLY_QUESTS)
            {
                if (AccessibleKey.BACK.IsPressed())
                {
                    ReadQuestsOrJournal();
                    return;
                }
            }
            if (m_curState == State.MAIN_MENU)
            {
                m_mainMenu?.HandleAccessibleInput();
                return;
            }
            if (m_curState == State.EVENT_QUESTS)
            {
                m_eventQuests?.HandleAccessibleInput();
                return;
            }
            if (m_curState == State.VIEWING_EVENT)
            {
                m_eventMenu?.HandleAccessibleInput();
                return;
            }
            if (m_curState == State.CHOOSING_EVENT_REWARD_TRACK)
            {
                m_chooseRewardTrackMenu?.HandleAccessibleInput();
                return;
            }
            if (m_curState == State.READING_DAILY_QUESTS)
            {
                m_dailyQuests?.HandleAccessibleInput();
                return;
            }
            if (m_curState == State.READING_WEEKLY_QUESTS)
            {
                m_weeklyQuests?.HandleAccessibleInput();
                return;
            }
            if (m_curState == State.QUESTS_MENU)
            {
                m_questsMenu?.HandleAccessibleInput();
                return;
            }
            if (m_curState == State.REWARDS_TRACK_MENU || m_curState == State.EVENT_REWARD_TRACK)
            {
                m_rewardsTrackMenu?.HandleAccessibleInput();
                return;
            }
            if(m_curState == State.ACHIEVEMENT_CATEGORY_MENU)
            {
                m_achievementTabSelectorMenu?.HandleAccessibleInput();
                return;
            }
            if (m_curState == State.ACHIEVEMENT_SUBCATEGORY_MENU)
            {
                m_achievementSubcategoryMenu?.HandleAccessibleInput();
                return;
            }
            if (m_curState == State.ACHIEVEMENT_LIST)
            {
                // The list handles its own keys first, and the page keys are then checked on the
                // same frame.
                m_achievementListMenu?.HandleAccessibleInput();
                if (AccessibleKey.READ_NEXT_PAGE.IsPressed())
                {
                    // A page is a tenth of the list, using integer division: 45 achievements jump
                    // 4 items, and under 10 achievements the jump is 0.
                    m_achievementListMenu?.ReadNextItem((m_achievementListMenu.Count / 10));
                    return;
                }
                else if (AccessibleKey.READ_PREV_PAGE.IsPressed())
                {
                    // Dividing by -10 truncates toward zero, so 45 achievements jump back 4.
                    m_achievementListMenu?.ReadNextItem((m_achievementListMenu.Count / -10));
                    return;
                }
                else if (AccessibleKey.CONFIRM.IsPressed())
                {
                    // The index is range-checked against the list, which has the same length as
                    // m_currentAchievementList, before it is used to look up the achievement ID.
                    if (m_achievementListMenu.GetItemBeingReadIndex() >= 0 && m_achievementListMenu.GetItemBeingReadIndex() < m_achievementListMenu.Count)
                    {
                        ClaimAchievement(m_currentAchievementList[m_achievementListMenu.GetItemBeingReadIndex()].ID);
                        return;
                    }
                }
                return;
            }
            if (m_curState == State.CHOOSING_REWARD)
            {
                if (AccessibleKey.CONFIRM.IsPressed())
                {
                    // A deck choice is opened for browsing first instead of being claimed at once;
                    // other choices are claimed on the first CONFIRM.
                    if (m_chooseOneRewards.GetItemBeingRead().GetDataModel().ItemType == RewardItemType.DECK)
                    {
                        SetupDeckRewardForBrowsing(m_chooseOneRewards.GetItemBeingRead());
                        return;
                    }

                    // The flag set by whichever flow built the choices decides between an
                    // achievement claim and a track claim.
                    if (m_achievementChooseOne)
                    {
                        ClaimAchievementChooseOneReward(m_currentAchievement, m_chooseOneRewards.GetItemBeingRead());
                    }
                    else
                    {
                        ClaimChooseOneReward(m_chooseOneRewards.GetItemBeingRead());
                    }
                    return;
                }
                m_chooseOneRewards?.HandleAccessibleInput();

                return;
            }
            if (m_curState == State.BROWSING_CHOOSE_ONE_DECK_REWARD)
            {
                if (AccessibleKey.CONFIRM.IsPressed())
                {
                    // Speaks the prompt with the confirm and back keys filled in, then waits for
                    // the answer in CONFIRMING_DECK_CHOICE.
                    AccessibilityMgr.Output(this, LocalizationUtils.Format(
                        LocalizationKey.UI_REWARDS_TRACK_DECK_CHOICE_CONFIRMATION_PROMPT, 
                        AccessibleKey.CONFIRM, 
                        AccessibleKey.BACK
                    ));
                    m_curState = State.CONFIRMING_DECK_CHOICE;
                }
                else if (AccessibleKey.BACK.IsPressed())
                {
                    m_curState = State.CHOOSING_REWARD;
                    // Returns to the choices and reads them again.
                    m_chooseOneRewards.StartReading();
                } else
                {
                    m_curDeck?.HandleAccessibleInput();
                }
                return;
            }
            if (m_curState == State.CONFIRMING_DECK_CHOICE)
            {
                if (AccessibleKey.CONFIRM.IsPressed())
                {
                    // m_chooseOneRewards is untouched while the deck is browsed, so the item it is
                    // reading is still the deck that was opened.
                    if (m_achievementChooseOne)
                    {
                        ClaimAchievementChooseOneReward(m_currentAchievement, m_chooseOneRewards.GetItemBeingRead());
                    }
                    else
                    {
                        ClaimChooseOneReward(m_chooseOneRewards.GetItemBeingRead());
                    }
                } 
                else if (AccessibleKey.BACK.IsPressed())
                {
                    m_curState = State.BROWSING_CHOOSE_ONE_DECK_REWARD;
                    // BACK leaves the confirmation and restarts reading the deck's cards.
                    m_curDeck.StartReading();
                }
                return;
            }
        }



        /// <summary>
        /// Mirrors the dispatch in HandleAccessibleInput, returning the help of the active menu or
        /// a fixed text; states with no branch here return an empty string.
        /// </summary>
        public string GetAccessibleHelp()
        {
            if (m_curState == State.LOADING)
            {
                return LocalizedText.GLOBAL_LOADING;
            }
            if (m_curState == State.MAIN_MENU)
            {
                return m_mainMenu?.GetHelp();
            }
            if (m_curState == State.EVENT_QUESTS)
            {
                return m_eventQuests?.GetHelp(true);
            }
            if (m_curState == State.VIEWING_EVENT)
            {
                return m_eventMenu?.GetHelp();
            }
            if (m_curState == State.CHOOSING_EVENT_REWARD_TRACK)
            {
                return m_chooseRewardTrackMenu?.GetHelp();
            }

            if (m_curState == State.READING_DAILY_QUESTS || m_curState == State.READING_WEEKLY_QUESTS)
            {
                // Both quest-reading states return the same popup help text.
                return LocalizationUtils.Get(LocalizationKey.UI_QUEST_NOTIFICATION_POPUP_HELP);
            }
            if (m_curState == State.READING_WEEKLY_QUESTS)
            {
                return m_weeklyQuests?.GetHelp(true);
            }
            if (m_curState == State.QUESTS_MENU)
            {
                return m_questsMenu?.GetHelp();
            }
            if (m_curState == State.REWARDS_TRACK_MENU || m_curState == State.EVENT_REWARD_TRACK)
            {
                return m_rewardsTrackMenu?.GetHelp();
            }
            if (m_curState == State.ACHIEVEMENT_CATEGORY_MENU)
            {
                return m_achievementTabSelectorMenu?.GetHelp();
            }
            if (m_curState == State.ACHIEVEMENT_SUBCATEGORY_MENU)
            {
                return m_achievementSubcategoryMenu?.GetHelp();
            }
            if (m_curState == State.VIEWING_ACHIEVEMENT)
            {
                return m_achievementViewer?.GetHelp();
            }
            if (m_curState == State.ACHIEVEMENT_LIST)
            {
                return AccessibleSpeech.MENU_ACHIEVEMENT_HELP;
            }

            if (m_curState == State.CHOOSING_REWARD)
            {
                return m_chooseOneRewards.GetHelp();
            }

            if (m_curState == State.BROWSING_CHOOSE_ONE_DECK_REWARD)
            {
                return LocalizationUtils.Format(LocalizationKey.UI_REWARDS_TRACK_BROWSE_DECK_HELP, AccessibleKey.CONFIRM, AccessibleKey.BACK);
            }

            if (m_curState == State.CONFIRMING_DECK_CHOICE)
            {
                return LocalizationUtils.Format(LocalizationKey.UI_REWARDS_TRACK_DECK_CHOICE_CONFIRMATION_PROMPT, AccessibleKey.CONFIRM, AccessibleKey.BACK);
            }

            return "";
        }

        /// <summary>
        /// The count is computed while the previous state is still in place, so it uses the event
        /// track when called from the event menu and the journal's track otherwise. The new menu
        /// goes back to the journal.
        /// </summary>
        private void ReadRewardsTrack()
        {
            int unclaimedRewardCount = GetUnclaimedRewardsCount();
            m_rewardsTrackMenu = new AccessibleMenu(this, "", this.ReadJournal);

            m_rewardsTrackMenu.AddOption(
                LocalizationUtils.Format(LocalizationKey.UI_REWARDS_TRACK_CLAIM_REWARDS, unclaimedRewardCount),
                ClaimRewardsTrackRewards
            );

            m_rewardsTrackMenu.AddOption(
                LocalizationUtils.Get(LocalizationKey.UI_REWARDS_TRACK_READ_LEVEL),
                ReadRewardsTrackLevel
            );

            m_rewardsTrackMenu.StartReading();

            // Coming from the event menu the state becomes EVENT_REWARD_TRACK, which keeps later
            // claims on the event track; from anywhere else it becomes REWARDS_TRACK_MENU.
            if (m_curState == State.VIEWING_EVENT)
            {
                m_curState = State.EVENT_REWARD_TRACK;
            } 
            else
            {
                m_curState = State.REWARDS_TRACK_MENU;
            }
        }

        /// <summary>
        /// When the testing utility is mocking the track, level and track ID come from it, while XP
        /// values always come from the real track.
        /// </summary>
        private int GetCurrentTrackLevel()
        {
            if (AccessibleRewardsTrackTestingUtils.IsMockingRewardsTrack())
            {
                return AccessibleRewardsTrackTestingUtils.GetCurrentTrackLevel();
            }
            return GetRewardTrack().TrackDataModel.Level;
        }

        private int GetCurrentTrackXp()
        {
            return GetRewardTrack().TrackDataModel.Xp;
        }

        private int GetCurrentTrackXpNeeded()
        {
            return GetRewardTrack().TrackDataModel.XpNeeded;
        }

        private int GetCurrentTrackId()
        {
            if (AccessibleRewardsTrackTestingUtils.IsMockingRewardsTrack())
            {
                return AccessibleRewardsTrackTestingUtils.GetCurrentTrackId();
            }
            return GetRewardTrack().TrackDataModel.RewardTrackId;
        }

        /// <summary>
        /// Collects the levels of the active track that the player has reached and that still hold
        /// unclaimed rewards. The cap is the larger of the soft level cap and the number of level
        /// records: a soft cap of 50 with 100 records gives 100. At current level 37, only levels
        /// up to 37 with unclaimed rewards and a matching track ID are kept.
        /// </summary>
        private List<RewardTrackLevelDbfRecord> GetUnclaimedRewards()
        {
            var unclaimedRewards = new List<RewardTrackLevelDbfRecord>();
            var currentLevel = GetCurrentTrackLevel();
            var trackId = GetCurrentTrackId();
            var maxTrackLevel = System.Math.Max(
                GetRewardTrack().RewardTrackAsset.LevelCapSoft,
                GetRewardTrack().RewardTrackAsset.Levels.Count()
            );
            
            foreach (RewardTrackLevelDbfRecord trackLevelDbfRecord in GetRewardTrack().RewardTrackAsset.Levels)
            {
                // Only count levels in the current track
                // Skip rewards we've reached but aren't available yet
                // Skip rewards past the max level
                if (trackId != trackLevelDbfRecord.RewardTrackId 
                    || currentLevel < trackLevelDbfRecord.Level
                    || maxTrackLevel < trackLevelDbfRecord.Level 
                    || !GetRewardTrack().HasUnclaimedRewardsForLevel(trackLevelDbfRecord)
                ){
                    continue;
                }
                
                unclaimedRewards.Add(trackLevelDbfRecord);
            }
            // Sorted by ascending level, so First() in the claim methods always picks the lowest
            // unclaimed level.
            unclaimedRewards.Sort((a, b) => a.Level - b.Level);
            return unclaimedRewards;
        }

        /// <summary>
        /// With nothing to claim, a message is spoken and the state stays on the rewards menu.
        /// </summary>
        private void ClaimRewardsTrackRewards()
        {
            if (GetUnclaimedRewards().Count == 0)
            {
                AccessibilityMgr.Output(this, LocalizationUtils.Get(LocalizationKey.UI_REWARDS_TRACK_CLAIM_REWARDS_NO_REWARDS));
                return;
            }
            ClaimNextTrackReward();
        }

        /// <summary>
        /// Claims only the lowest unclaimed level; any further levels are claimed by choosing the
        /// option again after OnTrackRewardAckd rereads the menu.
        /// </summary>
        private void ClaimNextTrackReward()
        {
            var unclaimedRewards = GetUnclaimedRewards();
            if (unclaimedRewards.Count == 0)
            {
                return;
            }
            RewardTrackLevelDbfRecord nextReward = unclaimedRewards.First();
            PegasusUtil.PlayerRewardTrackLevelState playerLevelState = GetRewardTrack().GetPlayerRewardTrackLevelState(nextReward.Level);
            bool isPaidTrack;

            // Without a free reward status the paid side is claimed. Otherwise the paid side is
            // claimed only once the free reward has been claimed, so at a level whose free reward
            // is unclaimed the free side goes first.
            if (!playerLevelState.HasFreeRewardStatus)
            {
                isPaidTrack = true;
            }
            else
            {
                isPaidTrack = ProgressUtils.HasClaimedRewardTrackReward((Hearthstone.Progression.RewardTrack.RewardStatus)playerLevelState.FreeRewardStatus);
            }

            if (IsChooseOneReward(nextReward, isPaidTrack))
            {
                ReadChooseOneRewards(nextReward, isPaidTrack);
            }
            else
            {
                // The claiming state must be set before ClaimReward so that OnTrackRewardAckd
                // knows a claim from this menu is pending and which menu to return to;
                // CLAIMING_EVENT_REWARD also keeps GetRewardTrack on the event track for the call.
                if (m_curState == State.EVENT_REWARD_TRACK)
                {
                    m_curState = State.CLAIMING_EVENT_REWARD;
                } 
                else
                {
                    m_curState = State.CLAIMING_REWARD;
                }
                GetRewardTrack().ClaimReward(nextReward.RewardTrackId, nextReward.Level, isPaidTrack);
            }
        }

        /// <summary>
        /// Chooses the paid or free reward list that matches the side picked by
        /// ClaimNextTrackReward. It also clears the achievement flag, so confirming claims from the
        /// track, and notes whether that track is the event's.
        /// </summary>
        private void ReadChooseOneRewards(RewardTrackLevelDbfRecord record, bool forPaidTrack)
        {
            RewardListDbfRecord rewardListRecord = forPaidTrack
                ? record.PaidRewardListRecord
                : record.FreeRewardListRecord;

            m_achievementChooseOne = false;
            // Worked out before the choices are shown, because once the state becomes
            // CHOOSING_REWARD the state alone no longer tells the event track apart from the
            // journal's.
            m_eventChooseOne = m_curState == State.EVENT_REWARD_TRACK;

            if (rewardListRecord == null)
            {
                AccessibilityUtils.LogFatalError(
                    $"ReadChooseOneRewards() reached null dbfRecord: " +
                    $"record.RewardTrackId={record.RewardTrackId} " +
                    $"record.ID={record.ID} " +
                    $"forPaidTrack={forPaidTrack}"
                );
                return;
            }
            if (!rewardListRecord.ChooseOne)
            {
                AccessibilityUtils.LogFatalError(
                    "ReadChooseOneRewards() reached a non-choose one dbfRecord: " +
                    $"record.RewardTrackId={record.RewardTrackId} " +
                    $"record.ID={record.ID} " +
                    $"forPaidTrack={forPaidTrack}"
                );
                return;
            }
            ReadChooseOneRewards(rewardListRecord);
}

        /// <summary>
        /// Shared by track and achievement claims; it speaks a title, builds the list of choices
        /// and moves to CHOOSING_REWARD, and returns early for a list that is not choose-one.
        /// </summary>
        private void ReadChooseOneRewards(RewardListDbfRecord record)
        {
            if (!record.ChooseOne)
            {
                return;
            }
           
            var rewardItems = record.RewardItems;
            var skinsOnlyReward = true;
            var decksOnlyReward = true;

            // Each flag stays true only if every item has that type; an empty item list leaves
            // both true and gets the skin title.
            foreach(var rewardItem in rewardItems)
            {
                if(rewardItem.RewardType != Assets.RewardItem.RewardType.HERO_SKIN)
                {
                    skinsOnlyReward = false;
                }
                if(rewardItem.RewardType != Assets.RewardItem.RewardType.DECK)
                {
                    decksOnlyReward = false;
                }
            }

            string rewardTitle = "";
            if(skinsOnlyReward)
            {
                rewardTitle = GameStrings.Get("GLUE_PROGRESSION_REWARD_TRACK_POPUP_SKIN_CHOICE_TITLE");
            }
            else if(decksOnlyReward)
            {
                rewardTitle = GameStrings.Get("GLUE_STORE_SELLABLEDECKS_CHOOSE_A_DECK");
            }
            else
            {
                rewardTitle = GameStrings.Get("GAMEPLAY_CHOOSE_ONE");
            }

            // The title is spoken even when every item is filtered out below.
            AccessibilityMgr.Output(this, rewardTitle, true);

            var items = new List<AccessibleRewardItemDataModel>();
            foreach (var rewardItem in rewardItems)
            {
                var factoryResults = RewardFactory.CreateRewardItemDataModel(rewardItem);
                // Only the first data model the factory returns for each reward item is used.
                var dataModel = factoryResults[0];
                // If skin-only reward, remove any rewards that the player currently owns
                if(!skinsOnlyReward || !(CollectionManager.Get().IsCardOwned(GameUtils.TranslateDbIdToCardId(GameDbf.RewardItem.GetRecord(dataModel.AssetId).CardRecord.ID))))
                {
                    items.Add(new AccessibleRewardItemDataModel(this, dataModel));
                }
            }

            // Ignore empty reward menus
            if (items.Count == 0)
            {
                // If nothing is left, no list is built and the state stays as it was, so the
                // caller's menu keeps receiving input.
                return;
            }

            m_chooseOneRewards = new AccessibleListOfItems<AccessibleRewardItemDataModel>(this, items);
            m_chooseOneRewards.StartReading();
            m_curState = State.CHOOSING_REWARD;
        }

        /// <summary>
        /// Builds the deck from the item's deck template through the collection's template deck and
        /// reads one entry per slot, leaving m_chooseOneRewards as it was so the deck can still be
        /// confirmed or abandoned.
        /// </summary>
        private void SetupDeckRewardForBrowsing(AccessibleRewardItemDataModel accessibleReward)
        {
            var itemData = accessibleReward.GetDataModel();
            if (itemData.ItemType != RewardItemType.DECK)
            {
                AccessibilityUtils.LogFatalError("SetupDeckRewardForBrowsing was called with a reward that is not a deck!");
                return;
            }

            var deckTemplate = GameDbf.DeckTemplate.GetRecord(itemData.DeckTemplateId);
            CollectionManager.TemplateDeck templateDeck = CollectionManager.Get().GetTemplateDeck(deckTemplate.DeckId);
            var deck = new CollectionDeck();
            deck.FillFromTemplateDeck(templateDeck);

            var cards = deck.GetSlots()
                .Select(slot => new AccessibleEditingDeckCard(this, slot))
                .ToList();

            m_curDeck = new AccessibleListOfItems<AccessibleEditingDeckCard>(this, cards);
            m_curState = State.BROWSING_CHOOSE_ONE_DECK_REWARD;
            m_curDeck.StartReading();
        }

        /// <summary>
        /// Repeats the lowest-level and paid-or-free selection of ClaimNextTrackReward, so the
        /// claim goes to the same level and side whose choices were shown, with the chosen item's
        /// asset ID. The state at this point is CHOOSING_REWARD or CONFIRMING_DECK_CHOICE, so
        /// m_eventChooseOne decides which track GetRewardTrack returns.
        /// </summary>
        private void ClaimChooseOneReward(AccessibleRewardItemDataModel chosen)
        {
            var unclaimedRewards = GetUnclaimedRewards();
            if (unclaimedRewards.Count == 0)
            {
                AccessibilityUtils.LogFatalError("ClaimChooseOneReward reached invalid state: unclaimedRewards was empty");
                return;
            }
            
            RewardTrackLevelDbfRecord nextReward = unclaimedRewards.First();
            PegasusUtil.PlayerRewardTrackLevelState playerLevelState = GetRewardTrack().GetPlayerRewardTrackLevelState(nextReward.Level);
            bool isPaidTrack;


            if (!playerLevelState.HasFreeRewardStatus)
            {
                isPaidTrack = true;
            }
            else
            {
                isPaidTrack = ProgressUtils.HasClaimedRewardTrackReward((Hearthstone.Progression.RewardTrack.RewardStatus)playerLevelState.FreeRewardStatus);
            }

            if (IsChooseOneReward(nextReward, isPaidTrack))
            {
                // Set before ClaimReward so OnTrackRewardAckd knows a claim is pending and which
                // menu to reread.
                m_curState = m_eventChooseOne ? State.CLAIMING_EVENT_REWARD : State.CLAIMING_REWARD;
                GetRewardTrack().ClaimReward(nextReward.RewardTrackId, nextReward.Level, isPaidTrack, chosen.GetDataModel().AssetId);
            }
            else
            {
                AccessibilityUtils.LogFatalError($"ClaimChooseOneReward reached invalid state: reward was not choose one. trackId={nextReward.RewardTrackId} trackLevel={nextReward.Level} forPaidTrack={isPaidTrack}");
            }
        }
        

        /// <summary>
        /// A level with no reward list for the chosen side is not choose-one.
        /// </summary>
        private bool IsChooseOneReward(RewardTrackLevelDbfRecord record, bool forPaidTrack)
        {
            RewardListDbfRecord rewardListRecord = forPaidTrack
                ? record.PaidRewardListRecord
                : record.FreeRewardListRecord;

            if (rewardListRecord == null)
            {
                return false;
            }

            return rewardListRecord.ChooseOne;
        }

        /// <summary>
        /// Counts claimable sides, not items: a level with an unclaimed free list and an unclaimed
        /// paid list while premium is unlocked counts 2, and lists with no items are not counted.
        /// </summary>
        private int GetUnclaimedRewardsCount()
        {
            var unclaimedRewardsCount = 0;
            // Don't need to print every kind of unclaimed reward, just get a count
            foreach (RewardTrackLevelDbfRecord unclaimedReward in GetUnclaimedRewards())
            {
                RewardListDbfRecord freeRewards = unclaimedReward.FreeRewardListRecord;
                RewardListDbfRecord paidRewards = unclaimedReward.PaidRewardListRecord;
                PlayerRewardTrackLevelState playerLevelState = GetRewardTrack().GetPlayerRewardTrackLevelState(unclaimedReward.Level);
                bool arePremiumRewardsUnlocked = GetRewardTrack().ArePremiumRewardsUnlocked();

                if (freeRewards != null)
                {
                    int freeRewardItemCount = freeRewards.RewardItems?.Count ?? 0;
                    if (freeRewardItemCount > 0 && !ProgressUtils.HasClaimedRewardTrackReward((Hearthstone.Progression.RewardTrack.RewardStatus)playerLevelState.FreeRewardStatus))
                    {
                        unclaimedRewardsCount++;
                    }
                }

                // The paid side is counted only while premium rewards are unlocked.
                if (arePremiumRewardsUnlocked && paidRewards != null)
                {
                    int paidRewardItemCount = paidRewards.RewardItems?.Count ?? 0;
                    if (paidRewardItemCount > 0 && !ProgressUtils.HasClaimedRewardTrackReward((Hearthstone.Progression.RewardTrack.RewardStatus)playerLevelState.PaidRewardStatus))
                    {
                        unclaimedRewardsCount++;
                    }
                }
            }
            return unclaimedRewardsCount;
        }

        /// <summary>
        /// Acts only while a claim made from this class is pending; in any other state the
        /// acknowledgement is ignored.
        /// </summary>
        internal void OnTrackRewardAckd(int rewardTrackId, int level, bool forPaidTrack)
        {
            // If we are manually claiming a rewards track reward, re-read the menu to refresh the number and move on
            if (m_curState == State.CLAIMING_REWARD)
            {
                ReadRewardsTrack();
            } 
            else if (m_curState == State.CLAIMING_EVENT_REWARD)
            {
                // VIEWING_EVENT is set first so that the reread counts the event track and
                // ReadRewardsTrack moves on to EVENT_REWARD_TRACK.
                m_curState = State.VIEWING_EVENT;
                ReadRewardsTrack();
            }
        }

        /// <summary>
        /// Speaks the level as a bare number, then the XP progress toward the next level.
        /// </summary>
        private void ReadRewardsTrackLevel()
        {
            AccessibilityMgr.Output(this,
                $"{GetCurrentTrackLevel()}"
            );
            AccessibilityMgr.Output(this,
                LocalizationUtils.Format(
                    LocalizationKey.UI_REWARDS_TRACK_XP_PROGRESS,
                    GetCurrentTrackXp(),
                    GetCurrentTrackXpNeeded()
                )
            );
        }

        /// <summary>
        /// The event track is used while in VIEWING_EVENT, EVENT_REWARD_TRACK or
        /// CLAIMING_EVENT_REWARD, and while choosing a reward that came from the event track. In
        /// every other state the journal's own track type is used.
        /// </summary>
        private Hearthstone.Progression.RewardTrack GetRewardTrack()
        {
            if (m_curState == State.VIEWING_EVENT || m_curState == State.EVENT_REWARD_TRACK || m_curState == State.CLAIMING_EVENT_REWARD
                || (m_eventChooseOne && (m_curState == State.CHOOSING_REWARD || m_curState == State.CONFIRMING_DECK_CHOICE)))
            {
                return RewardTrackManager.Get().GetCurrentEventRewardTrack();
            }

            return RewardTrackManager.Get().GetRewardTrack(m_rewardTrackType);
        }

        /// <summary>
        /// The category menu is built once and reused on later visits, including after the journal
        /// is reopened, so its labels keep the stats from when it was built. Recent achievements
        /// come first, then one option per category.
        /// </summary>
        void ReadAchievementCats()
        {
            m_curState = State.ACHIEVEMENT_CATEGORY_MENU;
            if (m_achievementTabSelectorMenu == null)
            {
                m_achievementTabSelectorMenu = new AccessibleMenu(this, LocalizationUtils.Get(LocalizationKey.ACHIEVEMENT_CATEGORY_TITLE), () => this.ReadJournal());

                DataModelList<AchievementCategoryDataModel> cats = Hearthstone.Progression.AchievementManager.Get().Categories.Categories;
                m_achievementTabSelectorMenu.AddOption(LocalizationUtils.Get(LocalizationKey.ACHIEVEMENT_CATEGORY_RECENT), () => ReadRecentAchievements());
                for (int i = 0; i < cats.Count; i++)
                {
                    // The category is copied into a local on each pass because the lambda would
                    // otherwise capture the shared loop index i, which equals cats.Count once the
                    // loop ends.
                    AchievementCategoryDataModel cat = cats[i];
                    m_achievementTabSelectorMenu.AddOption
                    (
                        LocalizationUtils.Format(LocalizationKey.ACHIEVEMENT_CATEGORY_ITEM,
                            cats[i].Name,
                            cats[i].Stats.Points,
                            cats[i].Stats.AvailablePoints,
                            cats[i].Stats.CompletionPercentage,
                            cats[i].Stats.CompletedAchievements,
                            cats[i].Stats.TotalAchievements
                        ),
                        () => ReadAchievementCategory(cat)
                    );
                }
                m_achievementTabSelectorMenu.StartReading();
            }
            else
            {
                m_achievementTabSelectorMenu.StartReading(false);
            }
        }

        /// <summary>
        /// Keeps at most 5 recently completed achievements, sorted by status and then claim date,
        /// and clears the current category and subcategory so OnAchievementClaimed rebuilds this
        /// view; back returns to the categories.
        /// </summary>
        void ReadRecentAchievements()
        {
            DataModelList<AchievementDataModel> achievementList = Hearthstone.Progression.AchievementManager.Get()
                .GetRecentlyCompletedAchievements()
                .GetCurrentSortedAchievements()
                .SortByStatusThenClaimedDate()
                .Take(5)
                .ToDataModelList();

            DataModelList<AchievementDataModel> recentAchievements = new DataModelList<AchievementDataModel>();

            m_currentCategory = null;
            m_currentSubcategory = null;

            for (int i = 0; i < achievementList.Count; i++)
            {
                recentAchievements.Add(achievementList[i]);
            }

            ReadAchievementList(recentAchievements, () => ReadAchievementCats());
        }

        /// <summary>
        /// Tells the achievement manager which category is selected and rebuilds the subcategory
        /// menu each time; back returns to the category menu.
        /// </summary>
        void ReadAchievementCategory(AchievementCategoryDataModel data)
        {
            Hearthstone.Progression.AchievementManager.Get().SelectCategory(data);
            m_currentCategory = data;
            m_curState = State.ACHIEVEMENT_SUBCATEGORY_MENU;

            m_achievementSubcategoryMenu = new AccessibleMenu(this, data.Name, () => { ReadAchievementCats(); });

            DataModelList<AchievementSubcategoryDataModel> subCats = data.Subcategories.Subcategories;

            for (int i = 0; i < subCats.Count; i++)
            {
                // Copied into a local so each lambda keeps its own subcategory rather than the
                // final value of i.
                AchievementSubcategoryDataModel subCat = subCats[i];
                m_achievementSubcategoryMenu.AddOption
                (
                    LocalizationUtils.Format(LocalizationKey.ACHIEVEMENT_CATEGORY_ITEM,
                        subCats[i].Name,
                        subCats[i].Stats.Points,
                        subCats[i].Stats.AvailablePoints,
                        subCats[i].Stats.CompletionPercentage,
                        subCats[i].Stats.CompletedAchievements,
                        subCats[i].Stats.TotalAchievements
                    ),
                    () => ReadAchievementSubcategory(subCat)
                );
            }
            m_achievementSubcategoryMenu.StartReading();
        }

        /// <summary>
        /// Flattens all sections in order into one list; sections of 3 and 2 achievements give 5
        /// items. Back rebuilds the stored category's menu.
        /// </summary>
        void ReadAchievementSubcategory(AchievementSubcategoryDataModel data)
        {
            Hearthstone.Progression.AchievementManager.Get().SelectSubcategory(data);

            DataModelList<AchievementSectionDataModel> sections = data.Sections.Sections;

            DataModelList<AchievementDataModel> achievements = new DataModelList<AchievementDataModel>();

            m_currentSubcategory = data;

            for (int i = 0; i < sections.Count; i++)
            {
                for (int j = 0; j < sections[i].Achievements.Achievements.Count; j++)
                {
                    achievements.Add(sections[i].Achievements.Achievements[j]);
                }
            }

            ReadAchievementList(achievements, () => ReadAchievementCategory(m_currentCategory));
        }

        /// <summary>
        /// Builds one multi-line item per achievement and stores the list shown in
        /// m_currentAchievementList so that the CONFIRM index maps to the right achievement.
        /// </summary>
        void ReadAchievementList(DataModelList<AchievementDataModel> achievements, System.Action goBackAction, bool onlyIncompleteAchievements = false)
        {
            m_curState = State.ACHIEVEMENT_LIST;
            List<AccessibleMultilineText> multiLineAchievements = new List<AccessibleMultilineText>();

            DataModelList<AchievementDataModel> finalList = new DataModelList<AchievementDataModel>();
            if (onlyIncompleteAchievements)
            {
                for (int i = 0; i < achievements.Count; i++)
                {
                    // An empty completion date marks an incomplete achievement.
                    if (achievements[i].CompletionDate == "")
                    {
                        finalList.Add(achievements[i]);
                    }
                }
                // Speaks how many incomplete achievements are shown out of the whole list.
                AccessibilityMgr.Output(this, LocalizationUtils.Format(LocalizationKey.ACHIEVEMENT_SHOWING_INCOMPLETE, finalList.Count, achievements.Count));
            }
            else
            {
                finalList = achievements;
            }

            m_currentAchievementList = finalList;

            for (int i = 0; i < finalList.Count; i++)
            {
                var strings = new List<string>();
                AchievementDataModel ach = finalList[i];
                strings.Add(ach.Name);
                // Completed achievements whose reward is still unclaimed get an extra claimable
                // line.
                if (!ProgressUtils.IsAchievementClaimed(ach.Status) && ach.CompletionDate != "")
                {
                    strings.Add(LocalizationUtils.Get(LocalizationKey.ACHIEVEMENT_CLAIMABLE));
                }
                if (ach.MaxTier > 1)
                {
                    strings.Add(LocalizationUtils.Format(LocalizationKey.ACHIEVEMENT_VIEW_TIER, ach.Tier, ach.MaxTier));
                }
                strings.Add(ach.Description);
                if (ach.Quota > 1)
                {
                    strings.Add(LocalizationUtils.Format(LocalizationKey.ACHIEVEMENT_VIEW_PROGRESS, ach.Progress, ach.Quota));
                }
                if (ach.RewardSummary != "")
                {
                    strings.Add(ach.RewardSummary);
                }
                if (ach.CompletionDate != "")
                {
                    strings.Add(ach.CompletionDate);
                }

                multiLineAchievements.Add(new AccessibleMultilineText(this, strings));
            }

            m_achievementListMenu = new AccessibleListOfItems<AccessibleMultilineText>(this, multiLineAchievements);
            // Tab rebuilds from the unfiltered list with the filter flipped: 20 achievements with
            // 6 incomplete switch to 6 items and speak the count, and a second Tab brings back all
            // 20.
            m_achievementListMenu.TabAction = () => ReadAchievementList(achievements, goBackAction, !onlyIncompleteAchievements);
            m_achievementListMenu.SetGoBackAction(goBackAction);
            m_achievementListMenu.StartReading();
        }

        void ViewAchievement(AchievementDataModel ach)
        {
        }

        /// <summary>
        /// The ID is stored first so a later choose-one confirmation knows which achievement to
        /// send. When the manager refuses the claim nothing is spoken and the state is unchanged.
        /// </summary>
        void ClaimAchievement(int id)
        {
            m_currentAchievement = id;

            var achievementRecord = GameDbf.Achievement.GetRecord(id);
            var rewardRecord = achievementRecord.RewardListRecord;

            if (Hearthstone.Progression.AchievementManager.Get().ClaimAchievementReward(id))
            {
                // For a choose-one reward only the choices are shown here, and the network claim
                // is sent with the picked asset in ClaimAchievementChooseOneReward.
                if (rewardRecord != null && rewardRecord.ChooseOne)
                {
                    m_achievementChooseOne = true;
                    ReadChooseOneRewards(rewardRecord);
                }
                else
                {
                    // Other rewards are shown by the achievement manager, and its callback
                    // rebuilds the list.
                    Hearthstone.Progression.AchievementManager.Get().ShowNextReward(() => { OnAchievementClaimed(); });
                }
            }
        }

        private void ClaimAchievementChooseOneReward(int achievementId, AccessibleRewardItemDataModel data)
        {
            // The claim is sent with the chosen asset ID, and the list is rebuilt right after the
            // call.
            Network.Get().ClaimAchievementReward(achievementId, data.GetDataModel().AssetId);
            OnAchievementClaimed();
        }

        /// <summary>
        /// The list the claim was made from is rebuilt and read again: the recent view, or the
        /// current subcategory's list.
        /// </summary>
        internal void OnAchievementClaimed()
        {
            if (m_currentSubcategory == null)
            {
                ReadRecentAchievements();
            }
            else
            {
                ReadAchievementSubcategory(m_currentSubcategory);
            }
        }

        /// <summary>
        /// Puts the state back to the achievement list and drops the viewer menu without starting
        /// to read.
        /// </summary>
        void GoBackToAchievementList()
        {
            m_curState = State.ACHIEVEMENT_LIST;
            m_achievementViewer = null;
        }

    }
}
