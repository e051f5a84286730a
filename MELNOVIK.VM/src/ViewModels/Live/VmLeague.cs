/*
 * Holds the display state of one league header. The id and sport are fixed at construction. Name
 * and order change only through UpdateLeague, notifying only on real changes. IsExpanded is the
 * one publicly settable value and starts true.
 */
using GalaSoft.MvvmLight;
using EVROLIN.Model;
using System;

namespace MELNOVIK.ViewModels.Live
{
    public class VmLeague : ViewModelBase
    {
        private string _leagueName;
        private int _leagueOrder;
        private bool _isExpanded = true;

        /// <summary>
        /// LeagueOrder is not copied here and stays 0 until UpdateLeague runs.
        /// </summary>
        public VmLeague(League league)
        {
            if (league == null) throw new ArgumentNullException(nameof(league));

            LeagueId = league.LeagueID;
            Sport = league.Sport;
            _leagueName = league.LeagueName;
        }

        public int LeagueId { get; }
        public Sport Sport { get; }
        public string LeagueName
        {
            get => _leagueName;
            private set
            {
                if (_leagueName == value)
                    return;
                _leagueName = value;
                RaisePropertyChanged();
            }
        }

        public int LeagueOrder
        {
            get => _leagueOrder;
            private set
            {
                if (_leagueOrder == value)
                    return;
                _leagueOrder = value;
                RaisePropertyChanged();
            }
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            // The only public setter, so the view can collapse or expand the league.
            set
            {
                if (_isExpanded == value)
                    return;
                _isExpanded = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Refreshes only the name and order; LeagueId and Sport are fixed by the constructor.
        /// </summary>
        internal void UpdateLeague(League league)
        {
            LeagueName = league.LeagueName;
            LeagueOrder = league.LeagueOrder;
        }
    }
}
