/*
 * A group of items that can collapse and expand. Collapsing copies the visible items into
 * CollapsedItems and empties the collection. Expanding adds the copies back in their saved order
 * and then drops the copy. ToggleIsExpandedCommand flips IsExpanded, which drives both steps.
 */
using System.Collections.Generic;
using System.Linq;
using PELNEREN.MVVM;
using GalaSoft.MvvmLight.Command;

namespace MELNOVIK
{
    public abstract class CollectionViewGroup<T> : SmartCollection<T>
    {
        private bool _isExpanded = true;

        public bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                if (_isExpanded == value)
                {
                    return;
                }

                _isExpanded = value;
                // The change notification is raised before any items move, so listeners see the
                // new state first and then the item changes.
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(IsExpanded)));

                if (IsExpanded)
                {
                    // A copy exists only after a collapse. Expanding with no copy clears whatever
                    // the collection holds instead of restoring anything.
                    if (CollapsedItems != null)
                    {
                        AddItemsToCollection();
                        // Dropping the copy means a second expand without a collapse in between
                        // finds nothing to restore.
                        CollapsedItems = null;
                        return;
                    }
                                       
                    ClearItemsFromCollection();
                }
                else
                {
                    // save ViewModels removing from the collection
                    CollapsedItems = Items.ToList();
                    ClearItemsFromCollection();
                }
            }
        }

        private RelayCommand _toggleIsExpandedCommand;

        public RelayCommand ToggleIsExpandedCommand => _toggleIsExpandedCommand ?? (_toggleIsExpandedCommand = new RelayCommand(ToggleIsExpandedCommandExecute));

        void ToggleIsExpandedCommandExecute()
        {
            IsExpanded = !IsExpanded;
        }

        //not supporting updates to a collapsed group
        internal IList<T> CollapsedItems { get; set; }

        private void ClearItemsFromCollection()
        {
            // Removes items from the front, one at a time, until the count reaches zero.
            while (Count > 0)
            {
                RemoveAt(0);
            }
        }

        private void AddItemsToCollection()
        {
            foreach (T ctrl in CollapsedItems)
            {
                Add(ctrl);
            }
        }
    }
}
