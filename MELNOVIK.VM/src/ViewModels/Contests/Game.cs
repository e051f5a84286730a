/*
 * Builds the view model for one contest game. It converts the game time to local, turns the game's
 * lines into selectable pairs, and, when a total score is mandatory, adds a validated text field
 * that feeds the parsed TotalScore. Selection changes in any pair are forwarded as
 * SelectionStateChanged, and GroupContext keys the game by league and local date for grouping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GalaSoft.MvvmLight;
using MELNOVIK.Model.Contests;
using MELNOVIK.Model.Sports;
using MELNOVIK.MVVM;
using MELNOVIK.Validation;

namespace MELNOVIK.ViewModels.Contests
{
    public class Game : ObservableObject
    {
        private int? _totalScore;

        public Game(ContestGame game)
        {
            if (game == null)
            {
                throw new ArgumentNullException(nameof(game));
            }

            GameId = game.GameId;
            // Times that are not Local, including Unspecified ones, go through ToLocalTime, which
            // treats Unspecified as UTC.
            GameDt = game.GameDt.Kind == DateTimeKind.Local ? game.GameDt : game.GameDt.ToLocalTime();
            GameStat = game.GameStat;
            VTeam = game.VTeam;
            HTeam = game.HTeam;
            Heading = game.Heading;
            LeagueName = game.LeagueName;
            TotalScoreMandatory = game.TotalScoreMandatory;

            var pairs = new List<SportsSelectionPair>();

            // Lines are consumed two per pass, since i also advances inside the loop, so each
            // opposing pair must be adjacent. An odd count makes the second lookup run past the
            // end and throw.
            for (var i = 0; i < game.Lines.Count; i++)
            {
                var lineLeft = new SportsSelection(game, game.Lines[i]);
                i++;
                var lineRight = new SportsSelection(game, game.Lines[i]);   // Assumes there are 2xlines for each opposing play

                // Pairs are enabled only while the game is Open.
                bool enabled = (game.GameStat == GameStat.Open);

                // Whether the pair is required is decided from the left line's play before the
                // pair is ordered. For example, a VSpread/HSpread pair is required when
                // SpreadMandatory is set.
                bool required = (game.SpreadMandatory && (lineLeft.Play == GamePlay.VSpread || lineLeft.Play == GamePlay.HSpread)) ||
                                (game.TotalMandatory && (lineLeft.Play == GamePlay.Over || lineLeft.Play == GamePlay.Under)) ||
                                (game.MoneylineMandatory && (lineLeft.Play == GamePlay.VML || lineLeft.Play == GamePlay.HML));

                // Orders the pair so the lower game number is on the left; for example, lines
                // numbered 102 and 101 become (101, 102).
                var pair = lineLeft.GameNumber < lineRight.GameNumber ? 
                    new SportsSelectionPair(lineLeft, lineRight, enabled, required) :
                    new SportsSelectionPair(lineRight, lineLeft, enabled, required);

                pair.PropertyChanged += Pair_PropertyChanged;

                pairs.Add(pair);
            }
            SelectionPairs = pairs;
            // The first two pairs are also exposed on their own properties, with null for any that
            // are missing. Pairs past the second are reachable only through SelectionPairs.
            if (pairs.Count >= 2)
            {
                SelectionPair1 = pairs[0];
                SelectionPair2 = pairs[1];
            }
            else if (pairs.Count == 1)
            {
                SelectionPair1 = pairs[0];
                SelectionPair2 = null;
            }
            else
            {
                SelectionPair1 = null;
                SelectionPair2 = null;
            }
            // Only the local date is used, so all games of one league on the same local day get
            // equal contexts.
            GroupContext = new GameGroupContext(LeagueName, GameDt.Date);
            // Without a mandatory total score, TotalScoreEdit stays null and TotalScore is never
            // set.
            if (TotalScoreMandatory)
            {
                TotalScoreEdit = new ValidatableObject<string>(true);
                TotalScoreEdit.Validations.Add(new IsValidIntegerOrNullRule { ValidationMessage = "Invalid score." });
                TotalScoreEdit.Validations.Add(new IsNotNegativeIntegerRule { ValidationMessage = "Score cannot be negative." });
                TotalScoreEdit.PropertyChanged += TotalScoreEdit_PropertyChanged;
            }
            
        }

        public DateTime GameDt { get; }
        public GameStat GameStat { get;}
        public string VTeam { get; }
        public string HTeam { get; }
        public string Heading { get; }
        public string LeagueName { get; }
        public IReadOnlyList<SportsSelectionPair> SelectionPairs { get; }
        public SportsSelectionPair SelectionPair1 { get;}
        public SportsSelectionPair SelectionPair2 { get;}
        public bool TotalScoreMandatory { get; }

        public ValidatableObject<string> TotalScoreEdit { get; }

        public int? TotalScore
        {
            get => _totalScore;
            private set
            {
                if (_totalScore != value)
                {
                    _totalScore = value;
                    RaisePropertyChanged();
                }
            }
        }

        public GameGroupContext GroupContext { get; }

        internal int GameId { get; }

        /// <summary>
        /// This fires for IsSelected changes of any pair. Moving a pick from one side of a pair to
        /// the other makes the pair raise IsSelected twice, once from each side's handler, so
        /// listeners can see two events for one tap.
        /// </summary>
        private void Pair_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SportsSelectionPair.IsSelected))
            {
                SelectionStateChanged?.Invoke(this, new EventArgs());
            }
        }

        public event EventHandler SelectionStateChanged;

        /// <summary>
        /// Each Value change triggers revalidation. TotalScore gets the parsed number only for
        /// valid, non-empty text and is cleared to null otherwise; for example, "21" gives 21,
        /// while "" or text failing either rule gives null.
        /// </summary>
        private void TotalScoreEdit_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ValidatableObject<string>.Value))
            {
                TotalScoreEdit.Validate();
                if (TotalScoreEdit.IsValid && !string.IsNullOrEmpty(TotalScoreEdit.Value))
                {
                    TotalScore = int.Parse(TotalScoreEdit.Value);
                }
                else
                {
                    TotalScore = null;
                }
            }
        }

    }
}
