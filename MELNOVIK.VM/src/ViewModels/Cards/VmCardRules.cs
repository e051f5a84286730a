/*
 * Turns a card definition into read-only display data for its rules screen. The constructor copies
 * the definition's limits and builds a summary blurb from localized strings. For selection cards
 * only, it also builds a filtered and sorted pay table, whose payout text comes from
 * CalculatePayoutNumerator and the chosen odds presentation. The rules text is split into lines.
 * GetOdds looks up the odds for a selection count in the same filtered table.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using GalaSoft.MvvmLight.Ioc;

using MELNOVIK.Model.Sports;
using MELNOVIK.Services;

namespace MELNOVIK.ViewModels.Cards
{
    public class VmCardRules : VmStgBase
    {
        private readonly StringService _strings;

        public VmCardRules( CardDefinition cardDefinition )
        {
            if (cardDefinition == null) throw new ArgumentNullException(nameof(cardDefinition));

            _strings = SimpleIoc.Default.GetInstance<StringService>();

            this.Kind = cardDefinition.CardClass;
            this.CardDefName = cardDefinition.Name;
            this.MinSelections = cardDefinition.MinSelections;
            this.MaxSelections = cardDefinition.MaxSelections;
            this.MinBetAmount = cardDefinition.MinRisk;
            this.OddsPresentation = cardDefinition.OddsPresentation;

            // A MaxSelections of 255 selects the minimum-only wording; any other value shows both
            // the minimum and the maximum count.
            if (this.MaxSelections == 255)
            {
                this.Blurb = string.Format(_strings["Card.RulesBlurbMinSelections"], this.MinSelections);
            }
            else
            {
                this.Blurb = string.Format(_strings["Card.RulesBlurbNumSelections"], this.MinSelections, this.MaxSelections);
            }
            // A tie sentence is appended only for Lose or Win; any other tie behaviour leaves the
            // blurb unchanged.
            if (cardDefinition.TieBehavior == TieBehavior.Lose)
            {
                this.Blurb = this.Blurb + " " + _strings["Card.RulesBlurbTiesLose"];
            }
            if (cardDefinition.TieBehavior == TieBehavior.Win)
            {
                this.Blurb = this.Blurb + " " + _strings["Card.RulesBlurbTiesWin"];
            }

            string payoutDenominatorText;
            // These suffixes mirror the branches of CalculatePayoutNumerator, so the numerator and
            // the suffix always describe the same format. An unknown presentation falls back to
            // "to 1" in both places.
            switch (this.OddsPresentation)
            {
                case PayTablePresentation.To1:
                    payoutDenominatorText = "to 1";
                    break;
                case PayTablePresentation.For1:
                    payoutDenominatorText = "for 1";
                    break;
                case PayTablePresentation.To2:
                    payoutDenominatorText = "to 2";
                    break;
                case PayTablePresentation.For2:
                    payoutDenominatorText = "for 2";
                    break;
                default:
                    payoutDenominatorText = "to 1";
                    break;
            }

            if (this.Kind == CardClass.Selections)
            {
                // Rows are ordered by selection count and then by most wins first, and disabled
                // odds are dropped. The query is not materialized, so it runs again each time
                // SelectionsPayTable is enumerated, including by GetOdds. For other card kinds,
                // this property and PayTable stay null.
                this.SelectionsPayTable = cardDefinition.Odds
                    .OrderBy( odds => odds.NumSelections )
                    .ThenByDescending( odds => odds.NumWins )
                    .Where( odds => odds.Enabled );
                this.CreditsPayTable = null;
                this.PayTable = (
                    from odds in this.SelectionsPayTable
                    select new PayTableItem
                    {
                        // A row reads, for example, "2 for 3" and pays "4.5 for 1" when the
                        // presentation is For1 and the odds are 3.5.
                        Outcome = $"{odds.NumWins} for {odds.NumSelections}",
                        Pays = $"{CalculatePayoutNumerator( odds.Odds, this.OddsPresentation)} {payoutDenominatorText}"
                    })
                    .ToList();
            }

            if (cardDefinition.RulesText != null)
            {
                // Only CRLF breaks split the text, and blank lines are dropped; when RulesText is
                // null, Rules stays null.
                this.Rules = cardDefinition.RulesText.Split( new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        public CardClass Kind { get; }

        public string CardDefName { get; }

        public string Blurb { get; }

        public int MinSelections { get; }

        public int MaxSelections { get; }

        public decimal MinBetAmount { get; }

        public PayTablePresentation OddsPresentation { get; }

        public IEnumerable<CardDefOdds> SelectionsPayTable { get; }

        public IEnumerable<CardDefCredit> CreditsPayTable { get; }

        public IEnumerable<PayTableItem> PayTable { get; }

        public IEnumerable<string> Rules { get; }

        /// <summary>
        /// Converts odds written as X to 1 into the chosen format. For odds of 3.5 the results are
        /// 3.5 (To1), 4.5 (For1, stake included), 7 (To2) and 9 (For2). The increment changes only
        /// the local parameter.
        /// </summary>
        internal static double CalculatePayoutNumerator( double oddsTo1, PayTablePresentation format)
        {
            switch (format)
            {
                case PayTablePresentation.To1:
                    return oddsTo1;
                case PayTablePresentation.For1:
                    return ++oddsTo1;
                case PayTablePresentation.To2:
                    return oddsTo1 * 2d;
                case PayTablePresentation.For2:
                    return (oddsTo1 * 2d) + 2d;
                default:
                    return oddsTo1;
            }
        }

        internal double GetOdds(int numSelections)
        {
            if (this.SelectionsPayTable != null)
            {
                // Returns the odds of the first enabled row with that selection count. It returns
                // 0 when no row matches or the table was never built.
                return this.SelectionsPayTable.FirstOrDefault(o => o.NumSelections == numSelections)?.Odds ?? 0d;
            }
            return 0d;
        }

        internal double GetOdds(float credits)
        {
            return 0d;
        }
    }

    public class PayTableItem
    {
        public string Outcome { get; set; }
        public string Pays { get; set; }
    }
}
