/*
 * Groups VmGame items under one league for a grouped collection view; the league is set once in
 * the constructor, and a null league throws ArgumentNullException.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using MELNOVIK.AppServices;
using MELNOVIK.Services;
using MELNOVIK.ServiceModel;
using System;

namespace MELNOVIK.ViewModels.Live
{
    public class GameGroup : CollectionViewGroup<VmGame>
    {
        public GameGroup(VmLeague league)
        {
            League = league ?? throw new ArgumentNullException(nameof(league));
        }

        public VmLeague League
        {
            get;
        }
    }
}
