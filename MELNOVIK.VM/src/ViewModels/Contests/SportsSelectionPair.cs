using GalaSoft.MvvmLight;
using MELNOVIK.Model.Contests;

namespace MELNOVIK.ViewModels.Contests
{
    /// <summary>
    /// Two opposing lines of one game. At most one side can be selected.
    /// </summary>
    public class SportsSelectionPair: ViewModelBase
    {
        public SportsSelectionPair(SportsSelection left, SportsSelection right, bool isEnabled, bool isRequired)
        {
            LeftItem = left;
            RightItem = right;
            IsEnabled = isEnabled;
            IsRequired = isRequired;

            // The subscriptions keep the pair alive for as long as its items live.
            LeftItem.PropertyChanged += LeftItem_PropertyChanged;
            RightItem.PropertyChanged += RightItem_PropertyChanged;
        }

        public SportsSelection LeftItem { get; }
        public SportsSelection RightItem { get; }
        public bool IsEnabled { get; }
        public bool IsRequired { get; }  // Indicates if a visible line is mandatory...

        public MandatoryPickStatus MandatoryPickStatus
        {
            get
            {
                if (!IsRequired)
                {
                    return MandatoryPickStatus.Optional;
                }
                // Marked MandatorySelected once either side is picked.
                return IsSelected ? MandatoryPickStatus.MandatorySelected : MandatoryPickStatus.Mandatory;
            }
        }
        
        public bool IsSelected => LeftItem.IsSelected || RightItem.IsSelected;

        private void LeftItem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(LeftItem.IsSelected))
            {
                // Picking one side clears the other. That side's own change then runs the other
                // handler, which raises the pair's events again.
                if (LeftItem.IsSelected)
                {
                    RightItem.IsSelected = false;
                }
                // Game listens for IsSelected to raise SelectionStateChanged. MandatoryPickStatus
                // is raised after it, once both sides have settled.
                RaisePropertyChanged(() => IsSelected); //Updates the SelectionStateChanged event / calls the changed and releveant events.
                RaisePropertyChanged(() => MandatoryPickStatus); //Updates the Required Status; Calls last to ensure IsSelected is proper
            }
        }

        private void RightItem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(RightItem.IsSelected))
            {
                if (RightItem.IsSelected)
                {
                    LeftItem.IsSelected = false;
                }
                RaisePropertyChanged(() => IsSelected); //Updates the SelectionStateChanged event / calls the changed and releveant events.
                RaisePropertyChanged(() => MandatoryPickStatus); //Updates the Required Status; Calls last to ensure IsSelected is proper
            }
        }
    }
}
