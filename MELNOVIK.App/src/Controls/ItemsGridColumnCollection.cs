using System;
using System.Collections;
using System.Collections.Generic;

namespace MELNOVIK.Controls
{
    /// <summary>
    ///     Collection of columns
    /// </summary>
    public partial class ItemsGridColumnCollection : IEnumerable
    {
        /// <summary>
        ///     Initialize collection
        /// </summary>
        internal ItemsGridColumnCollection()
        {
        }

        /// <summary>
        ///     Add a column to collection
        /// </summary>
        /// <param name="item"></param>
        public void Add(ItemsGridColumn item)
        {
            // Each column that enters the collection gets the forwarding handler. Each one that
            // leaves loses it, so a removed column no longer raises ItemSizeChanged.
            items.Add(item);
            item.SizeChanged += OnItemSizeChanged;
        }

        /// <summary>
        ///     Clear the collection
        /// </summary>
        public void Clear()
        {
            // Handlers are removed before the list is cleared, because afterwards nothing is left
            // to unsubscribe.
            foreach (var item in items)
            {
                item.SizeChanged -= OnItemSizeChanged;
            }
            items.Clear();
        }

        /// <summary>
        ///     Copy to an array
        /// </summary>
        /// <param name="array"></param>
        /// <param name="arrayIndex"></param>
        public void CopyTo(ItemsGridColumn[] array, int arrayIndex)
        {
            items.CopyTo(array, arrayIndex);
        }

        /// <summary>
        ///     Insert at the given index.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        public void Insert(int index, ItemsGridColumn item)
        {
            items.Insert(index, item);
            item.SizeChanged += OnItemSizeChanged;
        }

        /// <summary>
        ///     Indexed column from the collection
        /// </summary>
        public ItemsGridColumn this[int index]
        {
            get => items[index];
            set
            {
                // The column being replaced loses the handler before it is swapped out. A null
                // value throws only after the swap has already been made.
                items[index].SizeChanged -= OnItemSizeChanged;
                items[index] = value;
                value.SizeChanged += OnItemSizeChanged;
            }
        }

        /// <summary>
        ///     Remove an indexed item form the collection
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            items[index].SizeChanged -= OnItemSizeChanged;
            items.RemoveAt(index);
        }

        /// <summary>
        /// Forwards the change with the collection as the sender, so listeners cannot tell which
        /// column changed.
        /// </summary>
        void OnItemSizeChanged(object sender, EventArgs e)
        {
            ItemSizeChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        ///     Column size was updated.
        /// </summary>
        public event EventHandler ItemSizeChanged;
    }
}
