/*
 * Turns one account history record into the text and amounts a history row displays, with every
 * property set once in the constructor. For the four bet transaction types, a label prefix comes
 * from the type of the attached bet object and a suffix from the transaction type. The same branch
 * builds detail lines from that object and keeps a reference to it for a detail view. Every other
 * type gets a fixed label, and deposits and withdrawals take theirs from the amount's sign.
 * MenuCommand reaches the shared main view model through the IoC container to open the menu.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Command;

using MELNOVIK.Model.Account;
using MELNOVIK.Model.Sports;

namespace MELNOVIK.ViewModels.Account
{
    /// <summary>
    /// One row of the account history list: a short description, amount, balance after the
    /// transaction and a few detail lines.
    /// </summary>
    public class VmAcctHistItem
    {
        /// <summary>
        /// Null only on the beginning-balance row; every other branch copies the record's balance.
        /// </summary>
        readonly decimal? _newBalance;

        /// <summary>
        /// The item must not be null, since its TransType is read before anything else.
        /// </summary>
        public VmAcctHistItem( AcctHistItem item)
        {
            // Only the four sports bet types get detail lines and a detail view; every other type
            // shows a fixed label.
            if (item.TransType == TransType.TicketSold ||
                item.TransType == TransType.TicketCanceled ||
                item.TransType == TransType.BetScored ||
                item.TransType == TransType.BetUnscored)
            {
                // Both switches below assign these in every case, including default, which
                // satisfies definite assignment before they are concatenated.
                string prefix;
                string suffix;

                var details = new List<string>();
                // The escaped colon makes it literal in the custom format, giving a first line
                // such as "Mar 5, 3:07 PM" followed by the ETSN.
                details.Add($"{item.TransDate:MMM d, h\\:mm tt} {item.ETSN}");

                // The type pattern decides which one of SportsWager, RaceBet or AlienBet gets set;
                // the other two stay null.
                switch (item.AssociatedObject)
                {
                    case Model.Sports.Wager wager:
                        this.SportsWager = wager;
                        foreach (var leg in wager.Details)
                        {
                            // Changes the wager's leg times in place to local time, so each wager
                            // should pass through here only once.
                            leg.GameDateTime = leg.GameDateTime.ToLocalTime();
                        }
                        // Card wagers and all other wager types share the leg handling but get
                        // different labels and multi-leg layouts.
                        if (wager.WagerType == WagerType.Card)
                        {
                            prefix = "Card Bet";
                        }
                        else
                        {
                            prefix = "Sports Bet";
                        }
                        // With one leg its own date, league and line are shown. Otherwise the
                        // first two legs are listed and the rest counted, e.g. 5 legs show two
                        // plus "...plus 3 more".
                        if (wager.Details.Count == 1)
                        {
                            Model.Sports.WagerDetailBase leg = wager.Details[0];
                            // Uses the leg time already converted to local above, so "MMM-d"
                            // prints a local date such as "Mar-5".
                            details.Add($"{leg.GameDateTime:MMM-d} {leg.LeagueDesc}");
                            if (!string.IsNullOrEmpty(leg.Heading))
                            {
                                details.Add(leg.Heading);
                            }
                            details.Add($"{leg.Team} {leg.Line}");
                        }
                        else if (wager.WagerType == WagerType.Card)
                        {
                            // Card bets put the card definition's name above the description,
                            // which plain multi-leg sports bets do not show.
                            details.Add(wager.CardDefName);
                            details.Add(wager.CompleteDesc);
                            // The multi-leg branches read Details[0] and Details[1], so they need
                            // at least two legs.
                            details.Add($"{wager.Details[0].Team} {wager.Details[0].Line}");
                            details.Add($"{wager.Details[1].Team} {wager.Details[1].Line}");
                            if (wager.Details.Count > 2)
                            {
                                details.Add($"...plus {wager.Details.Count - 2} more");
                            }
                        }
                        else
                        {
                            details.Add(wager.CompleteDesc);
                            details.Add($"{wager.Details[0].Team} {wager.Details[0].Line}");
                            details.Add($"{wager.Details[1].Team} {wager.Details[1].Line}");
                            if (wager.Details.Count > 2)
                            {
                                details.Add($"...plus {wager.Details.Count - 2} more");
                            }
                        }
                        break;
                    case Model.Racing.RaceBet raceBet:
                        this.RaceBet = raceBet;
                        prefix = "Race Bet";
                        // The race date is converted only for formatting and is not written back,
                        // unlike sports legs. "MMM-dd" pads the day, e.g. "Mar-05".
                        details.Add($"{raceBet.RaceDate.ToLocalTime():MMM-dd} {raceBet.TrackName}");
                        // The stake is formatted with the current culture's currency format.
                        details.Add($"Race {raceBet.RaceNumber} {raceBet.UnitStake:C} {raceBet.BetType}");
                        // One line holds all legs, e.g. three legs give "a / b / c" from each
                        // leg's runner text.
                        details.Add(string.Join(" / ", from leg in raceBet.Legs select leg.LegRunnersToString( )));
                        break;
                    case Model.Alien.AlienBet alienBet:
                        this.AlienBet = alienBet;
                        prefix = "Live Bet";
                        if (!string.IsNullOrEmpty(alienBet.Heading))
                        {
                            details.Add(alienBet.Heading);
                        }
                        if (!string.IsNullOrEmpty(alienBet.Desc))
                        {
                            details.Add(alienBet.Desc);
                        }
                        // Each live leg adds up to two lines, and empty heading or description
                        // parts are skipped.
                        foreach (Model.Alien.AlienBetDetail leg in alienBet.Details)
                        {
                            if (!string.IsNullOrEmpty(leg.DetHeading))
                            {
                                details.Add(leg.DetHeading);
                            }
                            if (!string.IsNullOrEmpty(leg.DetDesc))
                            {
                                details.Add(leg.DetDesc);
                            }
                        }
                        break;
                    // Other associated objects, including null, get the generic "Bet" label with
                    // only the date and number line.
                    default:
                        prefix = "Bet";
                        break;
                }

                // Only the four types admitted by the enclosing condition reach here, so the
                // default case only keeps suffix definitely assigned.
                switch (item.TransType)
                {
                    case TransType.TicketSold:
                        suffix = " Sold";
                        break;
                    case TransType.TicketCanceled:
                        suffix = " Voided";
                        break;
                    case TransType.BetScored:
                        suffix = " Scored";
                        break;
                    case TransType.BetUnscored:
                        suffix = " Unscored";
                        break;
                    default:
                        suffix = string.Empty;
                        break;
                }

                // For example, a sold card wager reads "Card Bet Sold" and a canceled race bet
                // reads "Race Bet Voided".
                this.TransDesc = prefix + suffix;
                this.TransAmount = item.TransAmount;
                this._newBalance = item.Balance;
                this.BriefDetails = details;
                // True for all four bet types, even a plain "Bet" row that has no attached object
                // to show.
                this.HasDetailedView = true;

                // TransDate and ETSN are assigned only in this branch, so all other rows keep the
                // default DateTime and a null ETSN.
                this.TransDate = item.TransDate;
                this.ETSN = item.ETSN;
            }
            else if (item.TransType == TransType.TaxCollected)
            {
                this.TransDesc = "Tax Collected";
                this.TransAmount = item.TransAmount;
                this._newBalance = item.Balance;
                this.BriefDetails = null;
                this.HasDetailedView = false;
            }
            else if (item.TransType == TransType.TaxRefunded)
            {
                this.TransDesc = "Tax Refunded";
                this.TransAmount = item.TransAmount;
                this._newBalance = item.Balance;
                this.BriefDetails = null;
                this.HasDetailedView = false;
            }
            else if (item.TransType == TransType.Adjustment)
            {
                this.TransDesc = "Adjustment";
                this.TransAmount = item.TransAmount;
                this._newBalance = item.Balance;
                this.BriefDetails = null;
                this.HasDetailedView = false;
            }
            else if (item.TransType == TransType.ContestPrize)
            {
                this.TransDesc = "Contest Prize";
                this.TransAmount = item.TransAmount;
                this._newBalance = item.Balance;
                this.BriefDetails = null;
                this.HasDetailedView = false;
            }
            else if (item.TransType == TransType.Casino)
            {
                this.TransDesc = "Casino";
                this.TransAmount = item.TransAmount;
                this._newBalance = item.Balance;
                this.BriefDetails = null;
                this.HasDetailedView = false;
            }
            else if (item.TransType == TransType.AcctDeposit)
            {
                // The sign decides the label: a negative deposit is a reversal, and a positive
                // withdrawal is a reversal.
                this.TransDesc = item.TransAmount >= 0m ? "Deposit" : "Deposit Reversal";
                this.TransAmount = item.TransAmount;
                this._newBalance = item.Balance;
                // The only detail line is the date, e.g. "Mar-5 3:07 PM". Unlike bet rows, no ETSN
                // is added.
                this.BriefDetails = new[] { item.TransDate.ToString("MMM-d h:mm tt")};
                this.HasDetailedView = false;
            }
            else if (item.TransType == TransType.AcctWithdrawal)
            {
                // Withdrawals are expected to be negative: -50 reads "Withdrawal" and 50 reads
                // "Withdrawal Reversal". An amount of zero counts as the normal case for both
                // deposits and withdrawals.
                this.TransDesc = item.TransAmount <= 0m ? "Withdrawal" : "Withdrawal Reversal";
                this.TransAmount = item.TransAmount;
                this._newBalance = item.Balance;
                this.BriefDetails = new[] { item.TransDate.ToString("MMM-d h:mm tt") };
                this.HasDetailedView = false;
            }
            else if (item.TransType == TransType.BalanceForward)
            {
                this.TransDesc = "Beginning Balance";
                // The opening balance row shows the balance as its amount and no separate new
                // balance.
                this.TransAmount = item.Balance;
                // Leaves NewBalance empty so this row shows only its amount.
                this._newBalance = null;
                this.BriefDetails = null;
                this.HasDetailedView = false;
            }
            else // Unexpected trans type
            {
                this.TransDesc = "Other";
                this.TransAmount = item.TransAmount;
                this._newBalance = item.Balance;
                this.BriefDetails = null;
                this.HasDetailedView = false;
            }
        }


        public string TransDesc { get; }
        public DateTime TransDate { get; }
        public decimal? TransAmount { get; }
        /// <summary>
        /// Read-only view of the field; null only for the beginning-balance row.
        /// </summary>
        public decimal? NewBalance => this._newBalance;

        /// <summary>
        /// Null for tax, adjustment, contest prize, casino, beginning-balance and unknown rows. Bet
        /// rows get a list and deposit or withdrawal rows a one-item array.
        /// </summary>
        public IEnumerable<string> BriefDetails { get; }

        public bool HasDetailedView { get; }

        public string ETSN { get; }
        /// <summary>
        /// Set only for sports wagers; the wager's leg times are already in local time here.
        /// </summary>
        public Model.Sports.Wager SportsWager { get;  }
        public Model.Racing.RaceBet RaceBet { get;  }
        public Model.Alien.AlienBet AlienBet { get; }

        #region MenuCommand

        private RelayCommand _menuCommand;
        /// <summary>
        /// Created on first access and cached, so bindings share one command instance.
        /// </summary>
        public RelayCommand MenuCommand => _menuCommand ?? (
            _menuCommand = new RelayCommand( execute: MenuCommandExecute));

        private void MenuCommandExecute()
        {
            // Looks up the main view model from the default container on each call and only sets
            // menu visibility; nothing about this row is passed along.
            SimpleIoc.Default.GetInstance<VmMain>().IsMenuVisible = true;
        }

        #endregion MenuCommand
    }
}
