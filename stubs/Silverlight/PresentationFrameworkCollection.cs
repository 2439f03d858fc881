// Stands in for Silverlight's System.Windows.PresentationFrameworkCollection<T>, the base of its panel
// child collections: a WPF UIElementCollection converts to it, and its members act on that collection.
using System.Collections;
using System.Windows.Controls;

namespace System.Windows
{
    public sealed class PresentationFrameworkCollection<T>
    {
        private readonly IList m_Items;

        private PresentationFrameworkCollection(IList items)
        {
            m_Items = items;
        }

        public static explicit operator PresentationFrameworkCollection<T>(UIElementCollection items)
        {
            return new PresentationFrameworkCollection<T>(items);
        }

        public void Add(T value)
        {
            m_Items.Add(value);
        }

        public bool Contains(T value)
        {
            return m_Items.Contains(value);
        }

        public bool Remove(T value)
        {
            if (!m_Items.Contains(value))
                return false;
            m_Items.Remove(value);
            return true;
        }
    }
}
