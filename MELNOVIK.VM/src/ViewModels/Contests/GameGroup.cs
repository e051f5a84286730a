/*
 * Holds the games of one league on one date as an observable collection that can be collapsed and
 * expanded. Collapsing moves the current games into a private list and empties the collection, and
 * expanding hands that list back through base.Reset. ToggleIsExpandedCommand flips between the two
 * states.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using PELNEREN.MVVM;
using MELNOVIK.Model.Contests;

namespace MELNOVIK.ViewModels.Contests
{
    public class GameGroup : SmartCollection<Game>
    {
        private RelayCommand _toggleIsExpandedCommand;
        private List<Game> _collapsedItems;
        /// <summary>
        /// The group starts expanded, so the first change collapses it.
        /// </summary>
        private bool _isExpanded = true;

        public GameGroup(DateTime gameDate, string leagueName)
        {
            GameDate = gameDate;
            LeagueName = leagueName;
        }

        public DateTime GameDate { get; }

        public string LeagueName { get; }

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsExpanded)));
                    // IsExpanded already holds the new value at this point.
                    if (IsExpanded)
                    {
                        if (_collapsedItems != null)
                        {
                            base.Reset(_collapsedItems);
                            _collapsedItems = null;
                        }
                        else
                        {
                            // This is reached only when there is no stashed list, and in that case
                            // the group is simply emptied.
                            Clear();
                        }
                    }
                    else
                    {
                        // The items are copied to a list before Clear, because Clear empties Items
                        // itself.
                        _collapsedItems = Items.ToList();
                        Clear();
                    }
                }
            }
        }
        
        

        /// <summary>
        /// The command is created on first read and then reused.
        /// </summary>
        public RelayCommand ToggleIsExpandedCommand => _toggleIsExpandedCommand ?? (_toggleIsExpandedCommand = new RelayCommand(ToggleIsExpandedCommandExecute));

        private void ToggleIsExpandedCommandExecute()
        {
            IsExpanded = !IsExpanded;
        }
    }
}
