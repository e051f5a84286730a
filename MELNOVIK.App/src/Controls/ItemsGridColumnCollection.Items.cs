/*
 * Holds the collection's columns in a private list, and exposes their count and a non-generic
 * enumerator over that list.
 */
using System.Collections;
using System.Collections.Generic;

namespace MELNOVIK.Controls
{
    /// <summary>
    /// The list behind the collection.
    /// </summary>
    public partial class ItemsGridColumnCollection
    {
        readonly List<ItemsGridColumn> items = new List<ItemsGridColumn>();

        public int Count => items.Count;

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }
}
