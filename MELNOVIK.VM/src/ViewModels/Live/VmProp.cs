/*
 * Holds the live state of one betting market in a game and keeps its outcome view models labelled
 * and priced. A feed Prop builds the instance, and later UpdateProp calls push a new status and
 * points. AddOrUpdateOutcome adds or refreshes outcomes by position and reruns both the short-name
 * pass and the display-point pass. SetOrUpdateGame supplies team abbreviations and reruns the
 * short names, and a Points change reruns the display points. Both passes switch on sport and
 * market type. MostBalanced compares props by the mean absolute deviation of their odds to pick
 * the one whose prices sit closest together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Model.Live;
using MELNOVIK.Platform;
using EVROLIN.Model;


namespace MELNOVIK.ViewModels.Live
{
    /// <summary>
    /// View model for a single market; it owns up to three outcomes keyed by feed position and
    /// derives their labels and points from the market's sport and type.
    /// </summary>
    public class VmProp : ViewModelBase
    {
        const string Tag = nameof(VmProp);

        readonly ILogger _logger;
        readonly MarketData _marketData;
        /// <summary>
        /// Outcomes keyed by the feed's Position. Outcome1 to Outcome3 read keys 1 to 3, and
        /// HasAllOutcomes compares this dictionary's count with the market's outcome count. Entries
        /// are only added or updated in this class, never removed.
        /// </summary>
        readonly Dictionary<int, VmOutcome> _outcomes = new Dictionary<int, VmOutcome>();

        PropStatus _propStatus;
        bool _hasAllOutcomes;
        /// <summary>
        /// Team abbreviations stay null until SetOrUpdateGame runs, so any outcome labelled from
        /// them before then gets a null short name until the game arrives.
        /// </summary>
        string _awayShort;
        string _homeShort;
        /// <summary>
        /// Written directly in the constructor, so the first value skips the Points setter's
        /// tolerance check and change notification.
        /// </summary>
        float _points;


        public VmProp(Prop prop)
        {
            _logger = SimpleIoc.Default.GetInstance<ILogger>();
            // Market metadata; its NumOutcomes sets how many outcomes the prop needs before
            // HasAllOutcomes is true.
            _marketData = MarketID.GetMarketData(prop.Market);

            // Identity values are copied once and never change. UpdateProp later reads only status
            // and points from the feed.
            GameId = prop.GameID;
            PropId = prop.PropID;
            Market = prop.Market;
            InstanceKey = prop.InstanceKey;

            // Assigned to the fields rather than through the setters, so no change notifications
            // fire while the object is being built.
            _propStatus = prop.PropStatus;
            _points = prop.Points;
            // Computed once, because the market never changes for this instance.
            PointsShortName = CalculatePointsShortName();
            // Runs after InstanceKey is assigned, because the tennis instance values copy it.
            SetInstanceValues();
            // Runs before any outcome exists, so it has no effect until outcomes are added; it
            // runs again on every add and on every Points change.
            SetOutcomePoints();
        }

        public int GameId { get; }

        public int PropId { get; }

        public MarketID Market { get; } // MarketID has hierarchical meaning (eg on the main screen we only show Sport == PropSport)

        public string InstanceKey { get; } // non-null only if the Market has an InstanceKey

        public string InstanceShortCaption { get; private set; } // non-null only if the market has an InstanceKey

        public string InstanceShortValue { get; private set; } // non-null only if the market has an InstanceKey

        public PropStatus PropStatus
        {
            get => _propStatus;
            // Equal values return early so bindings see no spurious change. A real change also
            // notifies IsActive, which is derived from this status.
            private set
            {
                if (_propStatus == value)
                {
                    return;
                }
                _propStatus = value;
                RaisePropertyChanged(nameof(PropStatus));
                RaisePropertyChanged(() => IsActive);
            }
        }

        /// <summary>
        /// Only Published counts as active. Any other status, including ones added to the enum
        /// later, reads as inactive.
        /// </summary>
        public bool IsActive => _propStatus == PropStatus.Published;

        public bool HasAllOutcomes
        {
            get => _hasAllOutcomes;
            // Set only when AddOrUpdateOutcome adds a new position. Because outcomes are never
            // removed, it stays true once the count matches.
            private set
            {
                if (_hasAllOutcomes == value)
                {
                    return;
                }
                _hasAllOutcomes = value;
                RaisePropertyChanged(nameof(HasAllOutcomes));
            }
        }

        public string AwayShort
        {
            get => _awayShort;
            // String equality here is ordinal, so re-sending the same abbreviation raises nothing.
            private set
            {
                if (_awayShort == value)
                {
                    return;
                }
                _awayShort = value;
                RaisePropertyChanged(nameof(AwayShort));
            }
        }

        public string HomeShort
        {
            get => _homeShort;
            private set
            {
                if (_homeShort == value)
                {
                    return;
                }
                _homeShort = value;
                RaisePropertyChanged(nameof(HomeShort));
            }
        }

        /// <summary>
        /// Fixed caption for the points value, such as "TOTAL", "YARDS" or "GOALS". It is null when
        /// the sport and market type have no caption.
        /// </summary>
        public string PointsShortName { get; }

        public float Points
        {
            get => _points;
            // Private. It changes only through UpdateProp, after the constructor's direct
            // assignment.
            private set
            {
                // Float tolerance, so feed jitter below 0.0001 does not re-raise the change or
                // re-render the points.
                if (Math.Abs(_points - value) < 0.0001f)
                {
                    return;
                }
                _points = value;
                RaisePropertyChanged(nameof(Points));
                // Reruns after the notification so both sides' display points follow the new line.
                // For example, a spread moving from 3.5 to 4.0 changes outcome 1 to "+4.0" and
                // outcome 2 to "−4.0".
                SetOutcomePoints();
            }
        }

        public VmOutcome Outcome1
        {
            // Reads the dictionary on each access, so it returns null until position 1 arrives.
            // AddOrUpdateOutcome raises all three slot properties whenever any new position is
            // added.
            get
            {
                if (_outcomes.TryGetValue(1, out VmOutcome outcome))
                {
                    return outcome;
                }
                return null;
            }
        }

        public VmOutcome Outcome2
        {
            get
            {
                if (_outcomes.TryGetValue(2, out VmOutcome outcome))
                {
                    return outcome;
                }
                return null;
            }
        }

        public VmOutcome Outcome3
        {
            get
            {
                if (_outcomes.TryGetValue(3, out VmOutcome outcome))
                {
                    return outcome;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the prop whose available odds are closest together, meaning the smallest mean
        /// absolute deviation. Props that return null are skipped, and the result is null if none
        /// qualify or the sequence is empty. On equal deviation, the earlier prop wins.
        /// </summary>
        public static VmProp MostBalanced(IEnumerable<VmProp> props)
        {
            VmProp bestProp = null;
            // Any real deviation is below decimal.MaxValue, so the first qualifying prop is always
            // taken. For deviations null, 120, 80, 80, the third prop is returned.
            var smallestDeviation = decimal.MaxValue;

            foreach (VmProp prop in props)
            {
                // Null means the prop is incomplete or has fewer than two usable prices. The null
                // check keeps such props out of the comparison entirely.
                decimal? deviation = prop.CalculateMeanAbsoluteDeviation();
                if (deviation != null && deviation < smallestDeviation)
                {
                    smallestDeviation = deviation.Value;
                    bestProp = prop;
                }
            }

            return bestProp;
        }


        internal void SetOrUpdateGame(VmGame game)
        {
            // The setters raise a change only when an abbreviation differs, but the outcome labels
            // are reapplied on every call.
            AwayShort = game.AwayShort;
            HomeShort = game.HomeShort;
            // The short names depend on the team abbreviations just set, so they must be refreshed
            // afterwards.
            SetOutcomeShortNames();
        }

        internal void UpdateProp(Prop prop)
        {
            // Points is set after the status, and its setter re-applies the outcome points.
            PropStatus = prop.PropStatus;
            // Only status and points are taken from the incoming Prop. Its game, market and
            // instance key are not read here.
            Points = prop.Points;
        }

        internal void AddOrUpdateOutcome(PropSelection outcome)
        {
            // An existing position is updated in place, so the same VmOutcome instance and its
            // bindings are kept.
            if (_outcomes.TryGetValue(outcome.Position, out VmOutcome existingVmOutcome))
            {
                existingVmOutcome.UpdateOutcome(outcome);
            }
            else
            {
                // A new position gets a VmOutcome that receives this prop as its parent.
                _outcomes[outcome.Position] = new VmOutcome(outcome, this);
                // HasAllOutcomes is recomputed only when a new position arrives. It counts
                // positions, so a position outside the market's range still raises the count.
                HasAllOutcomes = _outcomes.Count == _marketData.NumOutcomes;
                // All three slots are raised because the code does not track which one changed. A
                // binding re-reading an unchanged slot gets the same instance back.
                RaisePropertyChanged(nameof(Outcome1));
                RaisePropertyChanged(nameof(Outcome2));
                RaisePropertyChanged(nameof(Outcome3));
            }

            // Both steps run on every update so that a newly added outcome gets its label and
            // points at once.
            SetOutcomeShortNames();
            SetOutcomePoints();
        }

        internal VmOutcome GetOutcome(int position)
        {
            // Lookup by feed position. Returns null when that position has not arrived yet.
            if (_outcomes.TryGetValue(position, out VmOutcome outcome))
            {
                return outcome;
            }

            return null;
        }

        /// <summary>
        /// Returns null until all outcomes exist, or when fewer than two non-frozen, non-empty odds
        /// remain. Example for odds 110 and -130: the mean is -10, the deviations are 120 and 120,
        /// so the result is 120.
        /// </summary>
        internal decimal? CalculateMeanAbsoluteDeviation()
        {
            // Incomplete markets are skipped, so MostBalanced never ranks a prop with a side
            // missing.
            if (!HasAllOutcomes)
            {
                return null;
            }

            // Frozen outcomes and outcomes with empty odds are left out. A three-way market with
            // one frozen side is therefore measured on its other two prices.
            List<Odds> odds = _outcomes.Values.Where(o => !o.Frozen && o.Odds != Odds.Empty).Select(o => o.Odds).ToList();
            // A single price has zero deviation and would beat every real market in MostBalanced,
            // so at least two prices are required.
            if (odds.Count < 2)
            {
                return null;
            }

            decimal sum = decimal.Zero;
            foreach (var odds1 in odds)
            {
                // Uses Odds' decimal conversion. The result is compared only against other props,
                // never shown.
                sum += (decimal)odds1;
            }
            // Example with converted values 2.0, 1.8 and 2.5: the sum is 6.3 and the mean is 2.1.
            var mean = sum / odds.Count;

            decimal mad = decimal.Zero;
            foreach (var odds1 in odds)
            {
                // Continuing the example, the deviations are 0.1, 0.3 and 0.4, which sum to 0.8.
                mad += Math.Abs((decimal)odds1 - mean);
            }
            // Dividing 0.8 by 3 gives about 0.267. Because decimal is used, there is no float
            // rounding in the comparison.
            return mad / odds.Count;
        }

        // need to code here since only the viewmodel has package-access to the MarketData
        string CalculatePointsShortName()
        {
            // Switches on sport first, then on market type. Any combination without a branch falls
            // through to the null return.
            switch (Market.Sport)
            {
                case SportType.American:
                    // Yardage markets share the "YARDS" caption. Count markets such as
                    // completions, touchdowns, field goals and sacks each get their own caption.
                    switch (Market.MarketType)
                    {
                        case MarketType.Total:
                            return "TOTAL";

                        case MarketType.RushLength:
                        case MarketType.PassLength:
                        case MarketType.KickLength:
                        case MarketType.FgLength:
                        case MarketType.RushRecYards:
                            return "YARDS";

                        case MarketType.Comps:
                            return "COMPS";

                        case MarketType.PlayerTds:
                        case MarketType.GameTds:
                            return "TDS";

                        case MarketType.FieldGoals:
                            return "FGS";

                        case MarketType.Sacks:
                            return "SACKS";
                    }
                    break;

                case SportType.Basketball:
                    if (Market.MarketType == MarketType.Total)
                    {
                        return "TOTAL";
                    }
                    break;

                case SportType.Football:
                    if (Market.MarketType == MarketType.Total)
                    {
                        return "TOTAL";
                    }
                    break;

                case SportType.Hockey:
                    // Hockey totals are captioned "GOALS", not "TOTAL", the same as its game and
                    // player goal markets.
                    if (Market.MarketType == MarketType.Total || Market.MarketType == MarketType.GameGoals || Market.MarketType == MarketType.PlayerGoals)
                    {
                        return "GOALS";
                    }
                    break;

                case SportType.Soccer:
                    // Soccer count markets are captioned by what is counted: goals, corners or
                    // bookings.
                    switch (Market.MarketType)
                    {
                        case MarketType.Total:
                        case MarketType.GameGoals:
                        case MarketType.GameGoal:
                        case MarketType.PlayerGoals:
                            return "GOALS";

                        case MarketType.GameCorners:
                            return "CORNERS";

                        case MarketType.GameBookings:
                            return "BOOKINGS";
                    }
                    break;

                case SportType.Tennis:
                    // Tennis totals count games, so the caption is "GAMES".
                    if (Market.MarketType == MarketType.Total)
                    {
                        return "GAMES";
                    }
                    break;
            }
            // Null means the market has no points caption.
            return null;
        }

        /// <summary>
        /// Only tennis set and set-game winner markets show an instance caption; all others leave
        /// both values null.
        /// </summary>
        void SetInstanceValues()
        {
            if (Market.Sport == SportType.Tennis)
            {
                if (Market.MarketType == MarketType.GameWinner)
                {
                    // Other segments of a tennis winner market, such as the full match, leave both
                    // instance values null.
                    switch (Market.Segment)
                    {
                        case MatchSegment.Set:
                            InstanceShortCaption = "SET";
                            InstanceShortValue = InstanceKey;
                            break;
                        case MatchSegment.SetPart:
                            InstanceShortCaption = "SET-GAME";
                            InstanceShortValue = InstanceKey;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Position 1 is away or OVER, position 2 is home or UNDER, and position 3 is DRAW. A
        /// missing position is skipped, so this is safe to call before every outcome has arrived.
        /// Unlisted markets keep their previous names.
        /// </summary>
        void SetOutcomeShortNames()
        {
            // Team abbreviations are copied at call time, so a later change to AwayShort or
            // HomeShort shows only after this runs again, as SetOrUpdateGame does.
            switch (Market.Sport)
            {
                case SportType.American:
                    switch (Market.MarketType)
                    {
                        case MarketType.GameWinner:
                        case MarketType.Spread:
                        case MarketType.AltSpread:
                        // PlayerToScore is labelled with team abbreviations, not OVER/UNDER.
                        case MarketType.PlayerToScore:
                            if (_outcomes.ContainsKey(1))
                            {
                                _outcomes[1].ShortName = AwayShort;
                            }
                            if (_outcomes.ContainsKey(2))
                            {
                                _outcomes[2].ShortName = HomeShort;
                            }
                            break;

                        case MarketType.Total:
                        // These yardage and count markets are over/under lines, so they share the
                        // totals labels.
                        case MarketType.RushLength:
                        case MarketType.PassLength:
                        case MarketType.KickLength:
                        case MarketType.FgLength:
                        case MarketType.RushRecYards:
                        case MarketType.Comps:
                        case MarketType.PlayerTds:
                        case MarketType.GameTds:
                        case MarketType.FieldGoals:
                        case MarketType.Sacks:
                            if (_outcomes.ContainsKey(1))
                            {
                                _outcomes[1].ShortName = "OVER";
                            }
                            if (_outcomes.ContainsKey(2))
                            {
                                _outcomes[2].ShortName = "UNDER";
                            }
                            break;

                        // In American sport, TeamProp1 is three-way, so position 3 gets "DRAW".
                        case MarketType.TeamProp1:
                            if (_outcomes.ContainsKey(1))
                            {
                                _outcomes[1].ShortName = AwayShort;
                            }
                            if (_outcomes.ContainsKey(2))
                            {
                                _outcomes[2].ShortName = HomeShort;
                            }
                            if (_outcomes.ContainsKey(3))
                            {
                                _outcomes[3].ShortName = "DRAW";
                            }
                            break;
                    }
                    break;

                case SportType.Basketball:
                    switch (Market.MarketType)
                    {
                        case MarketType.GameWinner:
                        case MarketType.Spread:
                            // Basketball and football share the same rules: team labels for winner
                            // and spread, OVER/UNDER for totals, and no three-way markets.
                            if (_outcomes.ContainsKey(1))
                            {
                                _outcomes[1].ShortName = AwayShort;
                            }
                            if (_outcomes.ContainsKey(2))
                            {
                                _outcomes[2].ShortName = HomeShort;
                            }
                            break;

                        case MarketType.Total:
                            if (_outcomes.ContainsKey(1))
                            {
                                _outcomes[1].ShortName = "OVER";
                            }

                            if (_outcomes.ContainsKey(2))
                            {
                                _outcomes[2].ShortName = "UNDER";
                            }
                            break;
                    }
                    break;

                case SportType.Football:
                    switch (Market.MarketType)
                    {
                        case MarketType.GameWinner:
                        case MarketType.Spread:
                            if (_outcomes.ContainsKey(1))
                            {
                                _outcomes[1].ShortName = AwayShort;
                            }
                            if (_outcomes.ContainsKey(2))
                            {
                                _outcomes[2].ShortName = HomeShort;
                            }
                            break;

                        case MarketType.Total:
                            if (_outcomes.ContainsKey(1))
                            {
                                _outcomes[1].ShortName = "OVER";
                            }

                            if (_outcomes.ContainsKey(2))
                            {
                                _outcomes[2].ShortName = "UNDER";
                            }
                            break;
                    }
                    break;

                case SportType.Hockey:
                    switch (Market.MarketType)
                    {
                        // Hockey splits team props: TeamProp1, period winner and next goal are
                        // three-way with a draw, while TeamProp2 is two-way.
                        case MarketType.TeamProp1:
                        case MarketType.PeriodWinner:
                        case MarketType.NextGoal:
                            if (_outcomes.ContainsKey(1))
                            {
                                _outcomes[1].ShortName = AwayShort;
                            }
                            if (_outcomes.ContainsKey(2))
                            {
                                _outcomes[2].ShortName = HomeShort;
                            }
                            if (_outcomes.ContainsKey(3))
                            {
                                _outcomes[3].ShortName = "DRAW";
                            }
                            break;

                        case MarketType.GameWinner:
                        case MarketType.TeamProp2:
                        case MarketType.Spread:
                            if (_outcomes.ContainsKey(1))
                            {
                                _outcomes[1].ShortName = AwayShort;
                            }
                            if (_outcomes.ContainsKey(2))
                            {
                                _outcomes[2].ShortName = HomeShort;
                            }
                            break;

                        case MarketType.Total:
                        case MarketType.GameGoals:
                        case MarketType.PlayerGoals:
                            if (_outcomes.ContainsKey(1))
                            {
                                _outcomes[1].ShortName = "OVER";
                            }

                            if (_outcomes.ContainsKey(2))
                            {
                                _outcomes[2].ShortName = "UNDER";
                            }
                            break;
                    }
                    break;

                case SportType.Soccer:
                    switch (Market.MarketType)
                    {
                        // Soccer's three-way markets, all of which get "DRAW" on position 3 when
                        // it exists.
                        case MarketType.TeamProp1:
                        case MarketType.GameWinner2:
                        case MarketType.PeriodWinner:
                        case MarketType.NextGoal:
                        case MarketType.HalfTimeResult:
                        case MarketType.MostCorners:
                            if (_outcomes.ContainsKey(1))
                            {
                                _outcomes[1].ShortName = AwayShort;
                            }
                            if (_outcomes.ContainsKey(2))
                            {
                                _outcomes[2].ShortName = HomeShort;
                            }
                            if (_outcomes.ContainsKey(3))
                            {
                                _outcomes[3].ShortName = "DRAW";
                            }
                            break;

                        // Handicap is two-way even in soccer, so no draw label is set.
                        case MarketType.Handicap:
                            if (_outcomes.ContainsKey(1))
                            {
                                _outcomes[1].ShortName = AwayShort;
                            }
                            if (_outcomes.ContainsKey(2))
                            {
                                _outcomes[2].ShortName = HomeShort;
                            }
                            break;

                        case MarketType.Total:
                        // The soccer goal, corner and booking count markets are over/under lines
                        // like the total.
                        case MarketType.GameGoal:
                        case MarketType.GameGoals:
                        case MarketType.PlayerGoals:
                        case MarketType.GameCorners:
                        case MarketType.GameBookings:
                            if (_outcomes.ContainsKey(1))
                            {
                                _outcomes[1].ShortName = "OVER";
                            }
                            if (_outcomes.ContainsKey(2))
                            {
                                _outcomes[2].ShortName = "UNDER";
                            }
                            break;
                    }
                    break;

                case SportType.Tennis:
                    switch (Market.MarketType)
                    {
                        case MarketType.GameWinner:
                            if (_outcomes.ContainsKey(1))
                            {
                                _outcomes[1].ShortName = AwayShort;
                            }
                            if (_outcomes.ContainsKey(2))
                            {
                                _outcomes[2].ShortName = HomeShort;
                            }
                            break;

                        case MarketType.Total:
                            if (_outcomes.ContainsKey(1))
                            {
                                _outcomes[1].ShortName = "OVER";
                            }

                            if (_outcomes.ContainsKey(2))
                            {
                                _outcomes[2].ShortName = "UNDER";
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Only spread and handicap markets show per-outcome points; the home side shows the
        /// negated line. For example, a Points value of -2.5 gives "−2.5" on outcome 1 and "+2.5"
        /// on outcome 2.
        /// </summary>
        void SetOutcomePoints()
        {
            // American, basketball, football and hockey share one Spread branch. No other market
            // type in these sports sets DisplayPoints here.
            switch (Market.Sport)
            {
                case SportType.American:
                case SportType.Basketball:
                case SportType.Football:
                case SportType.Hockey:
                    switch (Market.MarketType)
                    {
                        case MarketType.Spread:
                            if (_outcomes.ContainsKey(1))
                            {
                                // The format has three sections: positive, negative and zero. The
                                // negative section prints its own minus character instead of the
                                // culture's sign. For example, 3 gives "+3.0", 3.25 gives "+3.25"
                                // and 0 gives "PK".
                                _outcomes[1].DisplayPoints = Points.ToString("+0.0#;−0.0#;PK");
                            }

                            if (_outcomes.ContainsKey(2))
                            {
                                // Negated so the two sides mirror each other: Points 7 gives
                                // "+7.0" on outcome 1 and "−7.0" on outcome 2. A zero line shows
                                // "PK" on both.
                                _outcomes[2].DisplayPoints = (Points * -1).ToString("+0.0#;−0.0#;PK");
                            }
                            break;
                    }
                    break;

                case SportType.Soccer:
                    switch (Market.MarketType)
                    {
                        // Soccer uses Handicap rather than Spread for the same line, and formats
                        // it the same way.
                        case MarketType.Handicap:
                            if (_outcomes.ContainsKey(1))
                            {
                                _outcomes[1].DisplayPoints = Points.ToString("+0.0#;−0.0#;PK");
                            }

                            if (_outcomes.ContainsKey(2))
                            {
                                _outcomes[2].DisplayPoints = (Points * -1).ToString("+0.0#;−0.0#;PK");
                            }
                            break;
                    }
                    break;
            }
        }
    }
}
