// Stand-in for the game's achievement manager: the categories with their achievements, and claims.
using System.Collections.Generic;
using System.Linq;
using Hearthstone.DataModels;

namespace Hearthstone.Progression
{
    /// <summary>
    /// Holds achievement categories in memory and counts each category's and subcategory's stats
    /// only when AddCategory runs, so a later claim or completion leaves those stats as they were.
    /// A claim sets the status to CLAIMED only for an achievement that is completed and not yet
    /// claimed. GetAchievement scans every section in order and throws when no id matches.
    /// </summary>
    public class AchievementManager
    {
        public enum AchievementStatus
        {
            ACTIVE,
            COMPLETED,
            CLAIMED,
        }

        private static AchievementManager s_instance;
        private AchievementCategoryDataModel m_selectedCategory = null;
        private AchievementSubcategoryDataModel m_selectedSubcategory = null;

        public AchievementManager()
        {
            s_instance = this;
        }

        public static AchievementManager Get()
        {
            return s_instance;
        }

        public AchievementCategoryListDataModel Categories { get; } = new AchievementCategoryListDataModel();

        /// <summary>
        /// Adds the category and counts its stats, and those of its subcategories, from their
        /// achievements as they are now.
        /// </summary>
        public void AddCategory(AchievementCategoryDataModel category)
        {
            Categories.Categories.Add(category);
            foreach (AchievementSubcategoryDataModel subcategory in category.Subcategories.Subcategories)
            {
                CountStats(subcategory.Stats, AchievementsOf(subcategory));
            }
            CountStats(category.Stats, category.Subcategories.Subcategories.SelectMany(AchievementsOf));
        }

        public AchievementDataModel GetAchievement(int id)
        {
            return AllAchievements().First(a => a.ID == id);
        }

        public void SelectCategory(AchievementCategoryDataModel category)
        {
            m_selectedCategory = category;
        }

        public void SelectSubcategory(AchievementSubcategoryDataModel subcategory)
        {
            m_selectedSubcategory = subcategory;
        }

        /// <summary>
        /// False unless the achievement is completed and not yet claimed; else it becomes claimed.
        /// </summary>
        public bool ClaimAchievementReward(int id)
        {
            AchievementDataModel achievement = GetAchievement(id);
            if (achievement.CompletionDate == "" || ProgressUtils.IsAchievementClaimed(achievement.Status))
            {
                return false;
            }
            achievement.Status = AchievementStatus.CLAIMED;
            return true;
        }

        /// <summary>
        /// The reward popup closes at once.
        /// </summary>
        public void ShowNextReward(System.Action onClosed)
        {
            onClosed();
        }

        public IEnumerable<AchievementDataModel> GetRecentlyCompletedAchievements()
        {
            return AllAchievements().Where(a => a.CompletionDate != "");
        }

        private IEnumerable<AchievementDataModel> AllAchievements()
        {
            return Categories.Categories.SelectMany(c => c.Subcategories.Subcategories).SelectMany(AchievementsOf);
        }

        private static IEnumerable<AchievementDataModel> AchievementsOf(AchievementSubcategoryDataModel subcategory)
        {
            return subcategory.Sections.Sections.SelectMany(section => section.Achievements.Achievements);
        }

        private static void CountStats(AchievementStatsDataModel stats, IEnumerable<AchievementDataModel> achievements)
        {
            List<AchievementDataModel> all = achievements.ToList();
            List<AchievementDataModel> completed = all.Where(a => a.CompletionDate != "").ToList();
            stats.TotalAchievements = all.Count;
            stats.CompletedAchievements = completed.Count;
            stats.AvailablePoints = all.Sum(a => a.Points);
            stats.Points = completed.Sum(a => a.Points);
            stats.CompletionPercentage = all.Count == 0 ? 0 : completed.Count * 100 / all.Count;
        }
    }
}
