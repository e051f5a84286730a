using System.Collections.Generic;
using GalaSoft.MvvmLight;

namespace MELNOVIK.ViewModels.Sports
{
    public class ConfirmBetItem
    {
        public ConfirmBetItem(VmUnsoldWager wager, object bet)
        {
        }
    }

    public class VmConfirmBets : ViewModelBase
    {
        public VmConfirmBets(List<ConfirmBetItem> items)
        {
        }
    }
}
