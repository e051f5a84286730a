using System.Windows.Input;
using GalaSoft.MvvmLight;
using MELNOVIK.Model.Sports;
using MELNOVIK.Models;

namespace MELNOVIK.ViewModels.Sports
{
    public abstract class VmGameBase : ViewModelBase
    {
        protected VmGameBase(Game game, ICommand selectionCommand, ICommand moreCommand)
        {
        }

        internal virtual void SelectionAddedToBetSlip(SelectionKey key) { }
        internal virtual void SelectionRemovedFromBetSlip(SelectionKey key) { }
    }
}
