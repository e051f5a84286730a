using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace MELNOVIK.Extensions
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// Inserts an item into a collection already sorted ascending by comparer, and keeps it
        /// sorted. Appending, or prepending, skips the scan. An item equal to the first element
        /// goes before it, while anywhere else it goes after existing equals.
        /// </summary>
        public static void AddSorted<T>(this Collection<T> @this, T item, Comparer<T> comparer)
        {
            if (@this.Count == 0)
            {
                // empty list - just add
                @this.Add(item);
            }
            else if (comparer.Compare(@this[@this.Count - 1], item) <= 0)
            {
                // last item in list is less than new item - just add
                @this.Add(item);
            }
            else if (comparer.Compare(@this[0], item) >= 0)
            {
                // first item in list is greater than new item - just insert at start
                @this.Insert(0, item);
            }
            else
            {
                // got here, we know we have at least two items in list and we need to insert new item in the sequence
                // therefore do linear search through list to find
                for (var n = 0; n < @this.Count; n++)
                {
                    // The strict comparison places the item after its equals. For example,
                    // inserting 3 into [1,3,3,5] puts it at index 3.
                    if (comparer.Compare(item, @this[n]) < 0)
                    {
                        // current item at ptr is greater than new 
                        @this.Insert(n, item);
                        break;
                    }
                }
            }
        }
    }
}
