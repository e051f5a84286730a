/*
 * Holds the leagues of one league group as a collection that can be collapsed and expanded,
 * raising PropertyChanged for IsExpanded. While collapsed, the visible collection is empty and the
 * leagues wait in _collapsedItems; expanding moves them back through Reset.
 * ToggleIsExpandedCommand flips the state, so a header bound to it drives the whole cycle.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using PELNEREN.MVVM;
using MELNOVIK.Model.Sports;

namespace MELNOVIK.Models
{
    public class SportsLeagueGroup : SmartCollection<Model.Sports.League>, INotifyPropertyChanged
    {
        private bool _isExpanded = true;
        private ICommand _toggleIsExpandedCommand;
        private IEnumerable<Model.Sports.League> _collapsedItems;

        public int Id { get; private set; }

        public SportsLeagueGroup(LeagueGroup group, bool isExpanded)
        {
            GroupDisplayText = group.Name;
            Id = group.LeagueGroupId;
            _isExpanded = isExpanded;

            // When the group starts collapsed, the leagues are kept as a deferred query over
            // group.Leagues and are enumerated only on the first expand.
            if (IsExpanded)
                Reset(group.Leagues.Select((g) => g));
            else
                _collapsedItems = group.Leagues.Select((g) => g);
        }

        public string GroupDisplayText { get; private set; }

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    OnPropertyChanged();

                    if (IsExpanded)
                    {
                        if (_collapsedItems != null)
                        {
                            Reset(_collapsedItems);
                            _collapsedItems = null;
                        }
                        else
                        {
                            // With nothing stored, expanding leaves an empty list.
                            Clear();
                        }
                    }
                    else
                    {
                        // ToArray takes a snapshot before Clear, because a deferred view over
                        // Items would be empty once the items are cleared.
                        _collapsedItems = Items.ToArray();
                        Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Created on first access and then cached; the command can always execute.
        /// </summary>
        public ICommand ToggleIsExpandedCommand =>
                _toggleIsExpandedCommand ??
                (_toggleIsExpandedCommand = new DelegateCommand(
                _ToggleIsExpandedCommandExecute,
                _ToggleIsExpandedCommandCanExecute));

        private static bool _ToggleIsExpandedCommandCanExecute(object parameter) => true;

        private void _ToggleIsExpandedCommandExecute(object parameter) => IsExpanded = !IsExpanded;

        protected override event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in "IsExpanded" when this is called from that setter.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // Copying the handler first means a subscriber removed between the null check and the
            // call cannot cause a null invocation.
            var changed = PropertyChanged;
            if (changed != null)
            {
                var args = new PropertyChangedEventArgs(propertyName);
                changed(this, args);
            }
        }
    }
}
