// Stand-in for the game's journal data model: the tab shown.

namespace Hearthstone.DataModels
{
    public class JournalMetaDataModel
    {
        public int TabIndex { get; set; }
    }
}
