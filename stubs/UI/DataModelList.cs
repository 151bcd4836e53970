// Stand-in for the game's data model list.
using System.Collections.Generic;

namespace Hearthstone.UI
{
    public class DataModelList<T> : List<T>
    {
    }
}
