using System.Collections.Generic;

namespace Accessibility
{
    /// <summary>
    /// A list read one item at a time with up and down. Tab and back run the actions given to the
    /// list; confirm and the page keys are left to the owner.
    /// </summary>
    class AccessibleListOfItems<T> where T : AccessibleItem
    {
        private readonly AccessibleUI m_parent;
        private readonly List<T> m_items;
        private int m_itemBeingRead;
        private System.Action m_goBackAction = null;

        public AccessibleListOfItems(AccessibleUI parent, List<T> items)
        {
            m_parent = parent;
            m_items = items;
            m_itemBeingRead = items.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// Runs on the tab key when set.
        /// </summary>
        public System.Action TabAction { get; set; }

        public List<T> Items
        {
            get { return m_items; }
        }

        public int Count
        {
            get { return m_items.Count; }
        }

        public void RemoveItem(T item)
        {
            m_items.Remove(item);
            m_itemBeingRead = System.Math.Min(m_itemBeingRead, Count - 1);
        }

        public void SetGoBackAction(System.Action goBackAction)
        {
            m_goBackAction = goBackAction;
        }

        public void StartReading()
        {
            m_itemBeingRead = 0;
            ReadNextItem(0);
        }

        public void HandleAccessibleInput()
        {
            if (AccessibleKey.UP.IsPressed())
            {
                ReadNextItem(-1);
            }
            else if (AccessibleKey.DOWN.IsPressed())
            {
                ReadNextItem(1);
            }
            else if (AccessibleKey.TAB.IsPressed())
            {
                TabAction?.Invoke();
            }
            else if (AccessibleKey.BACK.IsPressed())
            {
                m_goBackAction?.Invoke();
            }
        }

        /// <summary>
        /// Moves by step, kept inside the list, and reads the item there; 0 reads it again.
        /// </summary>
        public void ReadNextItem(int step)
        {
            if (Count == 0)
            {
                m_itemBeingRead = -1;
                return;
            }

            m_itemBeingRead = System.Math.Clamp(m_itemBeingRead + step, 0, Count - 1);
            foreach (string line in m_items[m_itemBeingRead].GetLines())
            {
                AccessibilityMgr.Output(m_parent, line);
            }
        }

        /// <summary>
        /// -1 while the list is empty.
        /// </summary>
        public int GetItemBeingReadIndex()
        {
            return m_itemBeingRead;
        }

        public T GetItemBeingRead()
        {
            return m_itemBeingRead >= 0 ? m_items[m_itemBeingRead] : null;
        }

        /// <summary>
        /// A read-only list does not mention confirm; back is mentioned when the list has a
        /// go-back action.
        /// </summary>
        public string GetHelp(bool readOnly = false)
        {
            string help = LocalizationUtils.Get(LocalizationKey.LIST_HELP);
            if (!readOnly)
            {
                help += " " + LocalizationUtils.Format(LocalizationKey.LIST_HELP_CONFIRM, AccessibleKey.CONFIRM);
            }
            if (m_goBackAction != null)
            {
                help += " " + LocalizationUtils.Format(LocalizationKey.LIST_HELP_BACK, AccessibleKey.BACK);
            }
            return help;
        }
    }
}
