// Stand-in for the game's achievement list helpers.
using System.Collections.Generic;
using System.Linq;
using Hearthstone.DataModels;
using Hearthstone.UI;

namespace Hearthstone.Progression
{
    public static class AchievementListExtensions
    {
        /// <summary>
        /// In the game's order, by id.
        /// </summary>
        public static IEnumerable<AchievementDataModel> GetCurrentSortedAchievements(this IEnumerable<AchievementDataModel> achievements)
        {
            return achievements.OrderBy(a => a.ID);
        }

        /// <summary>
        /// Claimable ones first, then the newest completion first.
        /// </summary>
        public static IEnumerable<AchievementDataModel> SortByStatusThenClaimedDate(this IEnumerable<AchievementDataModel> achievements)
        {
            return achievements
                .OrderBy(a => ProgressUtils.IsAchievementClaimed(a.Status))
                .ThenByDescending(a => a.CompletionDate, System.StringComparer.Ordinal);
        }

        public static DataModelList<T> ToDataModelList<T>(this IEnumerable<T> items)
        {
            var list = new DataModelList<T>();
            list.AddRange(items);
            return list;
        }
    }
}
