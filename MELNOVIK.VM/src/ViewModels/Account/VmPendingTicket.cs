/*
 * Turns one pending ticket into display text: a title and a short list of detail lines, chosen by
 * the type of the ticket's associated object, which may be a sports wager, a race bet or a live
 * bet. Sold time, ticket number and cost are read straight from the ticket. When the associated
 * object is none of these types, Title stays null and BriefDetails is empty.
 */
using System.Collections.Generic;
using System.Linq;
using MELNOVIK.Model.Account;
using MELNOVIK.Model.Alien;
using MELNOVIK.Model.Sports;
using MELNOVIK.Model.Racing;

namespace MELNOVIK.ViewModels.Account
{
    public class VmPendingTicket
    {
        private Ticket _ticket;

        public VmPendingTicket(Ticket ticket)
        {
            _ticket = ticket;

            var details = new List<string>();
            if (ticket.AssociatedObject is Wager wager)
            {
                Title = "Sports Bet";
                SportsWager = wager;
                // A single-leg wager shows date and league, an optional heading, then team and
                // line. Any other count takes the multi-leg layout, which reads Details[0] and
                // Details[1] and so needs at least two legs.
                if (wager.Details.Count == 1)
                {
                    var detail = wager.Details[0];
                    // MMM-d gives dates like Mar-5. GameDateTime is formatted as stored, unlike
                    // the race date below.
                    details.Add(string.Format("{0:MMM-d} {1}", detail.GameDateTime, detail.LeagueDesc));
                    if (!string.IsNullOrEmpty(detail.Heading))
                    {
                        details.Add(detail.Heading);
                    }
                    details.Add(detail.Team + " " + detail.Line);
                }
                else
                {
                    // Card wagers get their card name as an extra first line.
                    if(wager.WagerType == WagerType.Card)
                    {
                        details.Add(wager.CardDefName);
                    }
                    details.Add(wager.CompleteDesc);
                    details.Add(wager.Details[0].Team + " " + wager.Details[0].Line);
                    details.Add(wager.Details[1].Team + " " + wager.Details[1].Line);

                    string plusMoreString = string.Empty;
                    // Only legs past the first two count as more, so five legs give "...plus 3
                    // more".
                    if (wager.Details.Count > 2)
                    {
                        plusMoreString = string.Format("...plus {0} more", wager.Details.Count - 2);
                    }
                    var numWins = 0;
                    var numLoss = 0;
                    var numPush = 0;
                    var numUndecided = 0;
                    // Tallies the result of every leg, including the two already shown, for the
                    // summary.
                    foreach (WagerDetailBase detail in wager.Details)
                    {
                        switch (detail.Result)
                        {
                            case WagerResult.Pending:
                                numUndecided++;
                                break;
                            case WagerResult.Win:
                            // Half wins and half losses count as a full win or loss.
                            case WagerResult.WinHalf:
                                numWins++;
                                break;
                            case WagerResult.Lose:
                            case WagerResult.LoseHalf:
                                numLoss++;
                                break;
                            // Pushes and the cancelled, void, invalid, uncalculated and no-bet
                            // results share one bucket. A result not listed here is not counted at
                            // all.
                            case WagerResult.Push:
                            case WagerResult.NoBetCanceled:
                            case WagerResult.Void:
                            case WagerResult.Invalid:
                            case WagerResult.Uncalc:
                            case WagerResult.NoBet:
                                numPush++;
                                break;
                        }
                    }
                    // Counts appear in the fixed order win, lose, push/nobet, undecided, and zero
                    // counts are left out.
                    var wagerResultList = new List<string>(4);
                    if (numWins > 0)
                    {
                        wagerResultList.Add($"{numWins} win");
                    }
                    if (numLoss > 0)
                    {
                        wagerResultList.Add($"{numLoss} lose");
                    }
                    if (numPush > 0)
                    {
                        wagerResultList.Add($"{numPush} push/nobet");
                    }
                    if (numUndecided > 0)
                    {
                        wagerResultList.Add($"{numUndecided} undecided");
                    }
                    string wagerResultString = string.Join(", ", wagerResultList);

                    // With two legs the summary stands alone. Otherwise it follows the plus-more
                    // text, so four legs with 1 win, 1 loss and 2 pending give "...plus 2 more (1
                    // win, 1 lose, 2 undecided)".
                    if (plusMoreString == string.Empty)
                    {
                        details.Add(wagerResultString);
                    }
                    else
                    {
                        details.Add(plusMoreString + " (" + wagerResultString + ")");
                    }
                }
            }
            else if (ticket.AssociatedObject is RaceBet raceBet)
            {
                Title = "Race Bet";
                RaceBet = raceBet;
                // The race date is converted to local time and printed as MMM-dd, such as Mar-05.
                details.Add(string.Format("{0:MMM-dd} {1}", raceBet.RaceDate.ToLocalTime(), raceBet.TrackName));
                // The unit stake uses the C currency format of the current culture.
                details.Add(string.Format("Race {0} {1:C} {2}", raceBet.RaceNumber, raceBet.UnitStake, raceBet.BetType));
                // One line lists the runners of every leg, with legs separated by " / ".
                details.Add(string.Join(" / ", raceBet.Legs.Select(leg => leg.LegRunnersToString())));
            }
            else if (ticket.AssociatedObject is AlienBet alienBet)
            {
                Title = "Live Bet";
                AlienBet = alienBet;
                if (!string.IsNullOrEmpty(alienBet.Heading))
                {
                    details.Add(alienBet.Heading);
                }
                if (!string.IsNullOrEmpty(alienBet.Desc))
                {
                    details.Add(alienBet.Desc);
                }
                // Each detail adds its heading and description only when they are non-empty.
                foreach (var alienBetDetail in alienBet.Details)
                {
                    if (!string.IsNullOrEmpty(alienBetDetail.DetHeading))
                    {
                        details.Add(alienBetDetail.DetHeading);
                    }
                    if (!string.IsNullOrEmpty(alienBetDetail.DetDesc))
                    {
                        details.Add(alienBetDetail.DetDesc);
                    }
                }
            }
            BriefDetails = details;
        }

        public string Title { get;  }
        public System.DateTime SoldDateTime
        {
            get
            {
                // VmPendingTickets converts this to local time before constructing the item, so no
                // conversion is done here.
                return _ticket.SoldDateTime;
            }
        }
        public string ETSN
        {
            get
            {
                return _ticket.ETSN;
            }
        }
        public decimal Cost
        {
            get
            {
                return _ticket.SoldValue;
            }
        }
        public IEnumerable<string> BriefDetails { get;  }
        public Wager SportsWager { get;  }
        public RaceBet RaceBet { get;  }
        public AlienBet AlienBet { get;  }
    }
}
