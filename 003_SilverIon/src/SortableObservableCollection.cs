/*
 * Sorts the collection in place with a stable insertion sort. Larger items shift right through the
 * indexer, so bound views see each move as a replace rather than a reset.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SilverIon
{
    public class SortableObservableCollection<T> : ObservableCollection<T>
    {
        public void Sort(IComparer<T> comparer)
        {
            int count = Count;
            for (int i = 1; i < count; i++)
            {
                T curItem = this[i];

                int sortIndex = i;

                while (sortIndex > 0 && comparer.Compare(this[sortIndex - 1], curItem) > 0)
                {
                    this[sortIndex] = this[sortIndex - 1];
                    sortIndex--;
                }

                this[sortIndex] = curItem;
            }
        }
    }
}
