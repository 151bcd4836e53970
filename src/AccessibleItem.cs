using System.Collections.Generic;

namespace Accessibility
{
    /// <summary>
    /// An entry that a list or a horizontal menu reads. Its lines are made each time it is read,
    /// so they follow the game's data as it changes.
    /// </summary>
    abstract class AccessibleItem
    {
        public abstract List<string> GetLines();
    }
}
