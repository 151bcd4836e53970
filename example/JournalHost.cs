// The host's part: it builds a fresh game with the journal widget and the sample account, wires
// the game's callbacks to the journal, and runs one frame for each typed command.
using System.Collections.Generic;
using Accessibility;
using Hearthstone.DataModels;
using Hearthstone.Progression;
using Hearthstone.UI;
using UnityEngine;

namespace JournalExample
{
    /// <summary>
    /// Holds one journal game for the example. The constructor builds it and loads the sample
    /// account, RunCommand drives it one command at a time, and Closed turns true once the widget
    /// reports HIDE.
    /// </summary>
    class JournalHost
    {
        /// <summary>
        /// Because Child makes any missing objects, the first read of QuestLog builds this chain,
        /// and later reads return the same object.
        /// </summary>
        private const string QuestLogPath = "Root/JournalInnerTrayManager/JournalInnerTrayManager/Root/QuestLog/QuestLog/Root";

        /// <summary>
        /// Maps a typed word to the key pressed for one frame. These are the key codes
        /// AccessibleKey polls; help gives F1, which AccessibilityMgr.Update answers with the shown
        /// UI's help.
        /// </summary>
        private static readonly Dictionary<string, KeyCode> s_keys = new Dictionary<string, KeyCode>
        {
            { "up", KeyCode.UpArrow },
            { "down", KeyCode.DownArrow },
            { "left", KeyCode.LeftArrow },
            { "right", KeyCode.RightArrow },
            { "enter", KeyCode.Return },
            { "back", KeyCode.Backspace },
            { "tab", KeyCode.Tab },
            { "pageup", KeyCode.PageUp },
            { "pagedown", KeyCode.PageDown },
            { "help", KeyCode.F1 },
        };

        private readonly Assets.Global.RewardTrackType m_trackType;
        /// <summary>
        /// Starts on the Reward tab. Each tab button writes its tab into TabIndex before telling
        /// the journal.
        /// </summary>
        private readonly JournalMetaDataModel m_meta = new JournalMetaDataModel { TabIndex = (int)JournalTrayDisplay.JournalTab.Reward };
        private readonly JournalTrayDisplay m_tray;
        /// <summary>
        /// Replacement quests, in the order SampleAccount added them. Each reroll takes the next
        /// one; once the queue is empty, a reroll command changes nothing.
        /// </summary>
        private readonly Queue<QuestDataModel> m_rerollQuests = new Queue<QuestDataModel>();

        /// <summary>
        /// Builds a new game each time, so each host starts from the same sample account.
        /// </summary>
        public JournalHost(Assets.Global.RewardTrackType trackType)
        {
            m_trackType = trackType;
            // The resets come first so each host starts from an empty state. Every manager is made
            // before the RewardAcknowledged hookup and SampleAccount.Fill reach it through Get().
            PlayerLoop.Reset();
            GameDbf.Reset();
            new GameSaveDataManager();
            new CollectionManager();
            new Network();
            new SpecialEventManager();
            new RewardTrackManager();
            new TavernGuideManager();
            new QuestManager();
            new AchievementManager();

            Widget = new GameObject("JournalWidget").AddComponent<Widget>();
            Widget.BindDataModel(m_meta);
            Widget.EventTriggered += OnWidgetEvent;
            m_tray = Child(Widget.gameObject, "Root/JournalInnerTrayManager/JournalInnerTrayManager").AddComponent<JournalTrayDisplay>();
            // Each tab button is a PegUIElement under Root/ButtonManager, and releasing it
            // switches the tray's tab. The event tab's button is the wax seal itself, with no
            // JournalButtonTab/Root below it.
            AddTabButton("QuestButton/JournalButtonTab/Root", JournalTrayDisplay.JournalTab.Quest);
            AddTabButton("AchievementButton/JournalButtonTab/Root", JournalTrayDisplay.JournalTab.Achievment);
            AddTabButton("TavernGuideButton/JournalButtonTab/Root", JournalTrayDisplay.JournalTab.TavernGuide);
            AddTabButton("Events_WaxSeal", JournalTrayDisplay.JournalTab.Event);
            // This is the same TavernGuide path that AddApprenticeTrack later writes the guide's
            // title and body under, so all of it ends up on one object.
            Child(Widget.gameObject, "Root/JournalInnerTrayManager/JournalInnerTrayManager/Root/TavernGuide").AddComponent<TavernGuideTabDisplay>();
            new GameObject("OverlayUI").AddComponent<OverlayUI>();
            RewardTrackManager.Get().RewardAcknowledged += AccessibleJournal.Get().OnTrackRewardAckd;

            // Runs last, once the widget tree, the overlay and the managers exist, because filling
            // the account writes into all of them.
            SampleAccount.Fill(this);
        }

        public Widget Widget { get; }

        public bool Closed { get; private set; }

        /// <summary>
        /// The child at path below parent, made (active, with no components) where missing.
        /// </summary>
        public static GameObject Child(GameObject parent, string path)
        {
            // Walks the path one name at a time. For "Root/QuestLog" on a fresh parent, it makes
            // Root and then QuestLog under it; a second call finds both and returns the same
            // QuestLog.
            Transform current = parent.transform;
            foreach (string name in path.Split('/'))
            {
                current = current.Find(name) ?? new GameObject(name, current).transform;
            }
            return current.gameObject;
        }

        public GameObject QuestLog
        {
            get { return Child(Widget.gameObject, QuestLogPath); }
        }

        public void AddText(GameObject parent, string path, string text)
        {
            // The text is stored as given; SampleAccount passes GameStrings keys such as
            // GLUE_QUEST_LOG_DAILY_TITLE.
            Child(parent, path).AddComponent<UberText>().Text = text;
        }

        /// <summary>
        /// Adds a quest tile at the end of the daily or weekly quest list.
        /// </summary>
        public void AddQuestTile(bool daily, QuestDataModel quest)
        {
            // The slot name comes from how many children the list already has. The first daily
            // tile goes in Slot0 and the second in Slot1, while the weekly list counts from Slot0
            // on its own.
            GameObject list = Child(QuestLog, daily ? "DailySpecific/DailyQuestList/QuestList/Root" : "WeeklySpecific/WeeklyQuestList/QuestList/Root");
            Child(list, "Slot" + list.transform.childCount + "/QuestTile").AddComponent<QuestTile>().SetQuestDataModel(quest);
        }

        public void AddRerollQuest(QuestDataModel quest)
        {
            m_rerollQuests.Enqueue(quest);
        }

        /// <summary>
        /// The closed envelope opens the letter; the letter's button puts it away.
        /// </summary>
        public void AddEventLetter(params string[] textKeys)
        {
            // Each text key becomes its own child of the letter: Text0, Text1 and so on.
            GameObject center = Child(OverlayUI.Get().gameObject, "UICanvasHeightScale/Center");
            GameObject envelope = Child(center, "ClosedEnvelopeParent Popup Bone");
            GameObject letter = Child(center, "LetterContentsParent Popup Bone/LetterContentsParent/LetterContents/EventLetterContents");
            for (int i = 0; i < textKeys.Length; i++)
            {
                AddText(letter, "Text" + i, textKeys[i]);
            }
            // The letter stays hidden until the envelope is released. That release detaches the
            // envelope from Center and shows the letter.
            letter.SetActive(false);
            Child(envelope, "ClosedEnvelopeParent/ClosedEnvelope/ClosedEnvelope/Clickable").AddComponent<PegUIElement>().Released += () =>
            {
                envelope.transform.SetParent(null);
                letter.SetActive(true);
            };
            Child(letter, "CloseButton").AddComponent<PegUIElement>().Released += () => letter.SetActive(false);
        }

        public void Open()
        {
            AccessibleJournal.Get().OnJournalOpened(Widget, m_trackType);
        }

        /// <summary>
        /// A key name presses that key for one frame; reroll, abandon and keep act on the quest
        /// log as the game would. Anything else is ignored. Time then passes until no coroutine waits.
        /// </summary>
        public void RunCommand(string command)
        {
            // Splitting drops repeated spaces, so "reroll  2" still gives the two words reroll and
            // 2.
            string[] words = command.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 1 && s_keys.TryGetValue(words[0], out KeyCode key))
            {
                PlayerLoop.RunFrame(key, AccessibilityMgr.Update);
            }
            else if (words.Length == 1 && words[0] == "keep")
            {
                AccessibleJournal.Get().OnQuestAbandonCancel();
            }
            else if (words.Length == 2 && int.TryParse(words[1], out int number))
            {
                // Tiles are numbered from 1 across both lists, in the order
                // GetComponentsInChildren returns them. With three tiles, "abandon 3" picks
                // tiles[2], while 0 or 4 returns at once without running any frames.
                QuestTile[] tiles = QuestLog.GetComponentsInChildren<QuestTile>();
                if (number < 1 || number > tiles.Length)
                {
                    return;
                }
                QuestTile tile = tiles[number - 1];
                if (words[0] == "reroll" && m_rerollQuests.Count > 0)
                {
                    // The game data changes first and the journal is told afterwards, so it reads
                    // the quest that was just copied in.
                    RerollQuest(tile.GetQuestDataModel(), m_rerollQuests.Dequeue());
                    AccessibleJournal.Get().OnQuestRerolled(tile);
                }
                else if (words[0] == "abandon")
                {
                    // Detaching the tile's slot from its list removes it from QuestLog's children,
                    // so the numbers of later tiles shift down by one.
                    tile.transform.parent.SetParent(null);
                    AccessibleJournal.Get().OnQuestAbandoned(tile);
                }
            }
            // Reached by every command except an out-of-range number. It lets coroutines such as
            // OnTabChanged finish before the next line is read.
            PlayerLoop.RunUntilIdle(AccessibilityMgr.Update);
        }

        /// <summary>
        /// The tile keeps its data model; the new quest is copied into it.
        /// </summary>
        private static void RerollQuest(QuestDataModel quest, QuestDataModel newQuest)
        {
            // Only these five fields are copied, so the pool type and the reward track type stay
            // those of the replaced quest.
            quest.Name = newQuest.Name;
            quest.Description = newQuest.Description;
            quest.Progress = newQuest.Progress;
            quest.Quota = newQuest.Quota;
            quest.RewardTrackXp = newQuest.RewardTrackXp;
        }

        private void AddTabButton(string path, JournalTrayDisplay.JournalTab tab)
        {
            Child(Widget.gameObject, "Root/ButtonManager/" + path).AddComponent<PegUIElement>().Released += () =>
            {
                // The tray switches first and TabIndex is set before the coroutine starts, so
                // OnTabChanged sees the new tab. The coroutine runs on the widget and finishes in
                // RunCommand's idle loop.
                m_tray.SetActiveJournalTab(tab);
                m_meta.TabIndex = (int)tab;
                Widget.StartCoroutine(AccessibleJournal.Get().OnTabChanged(m_meta));
            };
        }

        private void OnWidgetEvent(string eventName)
        {
            if (eventName == "HIDE")
            {
                AccessibleJournal.Get().OnJournalClosed();
                // Program's loop checks Closed before it reads each line, so no further command
                // runs once the widget has hidden.
                Closed = true;
            }
        }
    }
}
