/*
 * Shared base for wagers built from several bet slip selections. The constructor builds one
 * BetDetail per bet slip selection, pairing each with the server detail that carries the same
 * index. It then keeps two flags in step with the details: IsSold changes are pushed down to each
 * detail, and detail changes either recompute the error flags or ask for the bet to be
 * regenerated. After a bet is created or fails to sell, the errors from the returned wager are
 * copied onto the matching details and the flags are recomputed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using MELNOVIK.AppServices;
using MELNOVIK.Model;
using MELNOVIK.Model.Sports;
using MELNOVIK.Models;
using MELNOVIK.Services;

namespace MELNOVIK.ViewModels.Sports
{
    public abstract class VmMultiBetBase : VmBetBase
    {
        #region Fields
        /// <summary>
        /// Services are resolved from the MvvmLight default container at construction time, so each
        /// must be registered before any multi-bet is created.
        /// </summary>
        protected readonly VmNotification _notify;
        protected readonly InteractionService _interact;
        protected readonly IApiServiceFactory _svcFactory;
        protected readonly VmBetSlip _betSlip;

        private string _betDescription;
        #endregion Fields

        protected VmMultiBetBase(PotentialMultiBetBase bet, Currency currency)
            : base(bet, currency)
        {
            _notify = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<VmNotification>();
            _interact = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<InteractionService>();
            _svcFactory = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _betSlip = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<VmBetSlip>();

            if (bet == null)
            {
                throw new ArgumentNullException("bet");
            }

            var details = new List<BetDetail>();
            // Details always has one entry per bet slip selection, in slip order, even when the
            // server returned details for only some of them. Missing ones are paired with a null
            // detail.
            for (int selIdx = 0; selIdx < _betSlip.Selections.Count; ++selIdx)
            {
                // Could be null.
                PotentialBetDetail detail = bet.Details?.FirstOrDefault(d => d.SelectionIndex == selIdx);
                details.Add(new BetDetail(detail, _betSlip.Selections[selIdx], IsSold));
            }

            Details = new System.Collections.ObjectModel.ObservableCollection<BetDetail>(details);


            // Must run after Details is assigned, because it iterates Details to set the initial
            // error flags.
            CalculateHasErrors();

            // listen for changes
            PropertyChanged += OnPropertyChanged;
            // Handlers are attached after the initial calculation, so building the details does
            // not trigger a regenerate request.
            foreach (var item in Details)
            {
                item.PropertyChanged += Detail_PropertyChanged;
            }
        }

        public string BetDescription
        {
            get { return _betDescription; }
            protected set
            { Set(() => BetDescription, ref _betDescription, value); }
        }

        public IReadOnlyList<BetDetail> Details { get; }

        #region Command methods

        internal override void OnBetCreated(WagerUnsold wager)
        {
            base.OnBetCreated(wager);
            CopyErrorsFromWager(wager);
        }

        internal override void OnBetSellFailed(WagerUnsold unsoldWager)
        {
            base.OnBetSellFailed(unsoldWager);
            CopyErrorsFromWager(unsoldWager);
        }

        #endregion Command methods

        #region Event handlers

        /// <summary>
        /// Keeps each detail's IsSold equal to the bet's, so details reflect the sold state as soon
        /// as it changes.
        /// </summary>
        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IsSold":
                    foreach (BetDetail d in Details)
                    {
                        d.IsSold = IsSold;
                    }
                    break;
            }
        }

        /// <summary>
        /// An error change only needs the flags recomputed, while toggling a selection or changing
        /// its point-buy option alters the bet itself and asks for it to be regenerated.
        /// </summary>
        private void Detail_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "HasSelectionErrors":
                    CalculateHasErrors();
                    break;

                case "IsSelected":
                    RaiseRegenerateRequested();
                    break;

                case "SelectedPointBuyOption":
                    RaiseRegenerateRequested();
                    break;
            }
        }

        #endregion Event handlers

        #region Helper methods

        /// <summary>
        /// Only selected details count toward the bet's flags, so an error on a deselected leg does
        /// not mark the bet as having errors.
        /// </summary>
        private void CalculateHasErrors()
        {
            bool hasSelErr = false;
            bool hasLineErr = false;
            foreach (BetDetail d in Details)
            {
                if (d.IsSelected)
                {
                    if (!hasSelErr && d.HasSelectionErrors)
                    {
                        hasSelErr = true;
                    }

                    if (!hasLineErr && d.HasLineChangeErrors)
                    {
                        hasLineErr = true;
                    }

                    // Once both flags are set no later detail can change the result, so the scan
                    // stops early.
                    if (hasSelErr & hasLineErr)
                    {
                        break;
                    }
                }
            }

            HasSelectionErrors = hasSelErr;
            HasLineChangeErrors = hasLineErr;
        }

        private void CopyErrorsFromWager(WagerUnsold wager)
        {
            // Find the matching details.
            foreach (Selection s in wager.Selections)
            {
                SelectionKey key = SelectionKey.FromSelection(s);
                // First throws if no detail has the wager selection's key, so every selection in
                // the returned wager must match one of the details.
                BetDetail detail = Details.First(d => d.SelectionKey.Equals(key));

                // Takes a fresh copy of the wager's error list, or null when the selection has
                // none, which clears the detail's earlier errors.
                detail.SelectionErrors = s.Errors == null
                    ? null
					: new List<ApiFault2>(s.Errors);
            }

            CalculateHasErrors();
        }

        #endregion Helper methods
    }
}
