/*
 * Returns the list it was built with as its lines: the same object, not a copy, so later changes
 * to that list are read too.
 */
using System.Collections.Generic;

namespace Accessibility
{
    /// <summary>
    /// Fixed lines, read in order.
    /// </summary>
    class AccessibleMultilineText : AccessibleItem
    {
        private readonly List<string> m_lines;

        public AccessibleMultilineText(AccessibleUI parent, List<string> lines)
        {
            m_lines = lines;
        }

        public override List<string> GetLines()
        {
            return m_lines;
        }
    }
}
