/*
 * One selectable betting line of a game. It builds its display text from the line's play and
 * points, tracks whether it is selected, and marks itself disabled when the line's game is already
 * purchased. pickSelectionType combines those two flags into one display state and is recomputed
 * after each selection change, while ToggleSelectedCommand flips the selection unless the line is
 * disabled. SportsSelectionPair listens to IsSelected to keep the two sides of a pair exclusive.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Model.Account;
using MELNOVIK.Model.Contests;
using MELNOVIK.Model.Sports;
using MELNOVIK.Services;

namespace MELNOVIK.ViewModels.Contests
{
    public class SportsSelection : ViewModelBase
    {
        private bool _isSelected;
        private bool _isBetSlipDisabled;
        private PickSelectionType _pickSelectionType; //declaring a varible in the SportsSelection class with the data Type of the SportSelection Enum
        private RelayCommand _toggleSelectedCommand;

        public SportsSelection(ContestGame game, ContestGameLine line)
        {
            if (game == null)
            {
                throw new ArgumentNullException(nameof(game));
            }
            if (line == null)
            {
                throw new ArgumentNullException(nameof(line));
            }

            GameNumber = line.GameNumber;
            Play = line.Play;
            // This is set before SetPickSelectionType so the initial state can come out Disabled,
            // because the setter itself does not recompute pickSelectionType.
            IsBetSlipDisabled = line.IsGamePurchased;

            SetPickSelectionType();

            // Only spread and over/under plays are handled here; any other play reaches the
            // default case and throws.
            switch (line.Play)
            {
                case GamePlay.VSpread:
                    Description = $"{line.GameNumber}. {game.VTeam} ";
                    // Example: Points 3.5 gives "+3.5" and 0 gives "PK". A value of -7 is negated
                    // to 7 and formatted with a literal minus sign as "−7.0".
                    if (line.Points > 0.0)
                    {
                        Description += line.Points.ToString("+0.0");
                    }
                    else if (line.Points < 0.0)
                    {
                        Description += (line.Points * -1).ToString("−0.0");  // NOTE: This minus sign is a true minus sign (not an Em dash).
                    }
                    else
                    {
                        Description += "PK";
                    }
                    break;
                case GamePlay.HSpread:
                    Description = $"{line.GameNumber}. {game.HTeam} ";
                    if (line.Points > 0.0)
                    {
                        Description += line.Points.ToString("+0.0");
                    }
                    else if (line.Points < 0.0)
                    {
                        Description += (line.Points * -1).ToString("−0.0");  // NOTE: This minus sign is a true minus sign (not an Em dash).
                    }
                    else
                    {
                        Description += "PK";
                    }
                    break;
                case GamePlay.Over:
                    // Totals show the points without a sign, for example "101. OVER 45.5".
                    Description = $"{line.GameNumber}. OVER {line.Points:0.0}";
                    break;
                case GamePlay.Under:
                    Description = $"{line.GameNumber}. UNDER {line.Points:0.0}";
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"Unknown GamePlay value: {line.Play}");
            }
        }

        public int GameNumber { get; }

        public string Description { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value)
                {
                    return;
                }

                _isSelected = value;
                SetPickSelectionType(); //Update the pickSelectType after the IsSelected variable is officially changed.
                RaisePropertyChanged(); //Updates the SelectionStateChanged event / calls the changed and releveant events.

            }
        }

        public bool IsBetSlipDisabled
        {
            get => _isBetSlipDisabled;
            set
            {
                if (_isBetSlipDisabled == value)
                {
                    return;
                }

                _isBetSlipDisabled = value;
                RaisePropertyChanged();
                // Tells bound controls to re-query ToggleSelectedCommand; reading the property
                // here creates the command if it does not exist yet.
                ToggleSelectedCommand.RaiseCanExecuteChanged();
            }
        }

        public PickSelectionType pickSelectionType
        {
            get => _pickSelectionType;
            set
            {
                if (_pickSelectionType == value)
                {
                    return;
                }

                _pickSelectionType = value;
                RaisePropertyChanged();

            }
       
        }

        internal GamePlay Play { get; }

        /// <summary>
        /// The command is built with no can-execute check, so only the test inside
        /// ToggleSelectedCommandExecute stops toggles. It is created on first read and then reused.
        /// </summary>
        public RelayCommand ToggleSelectedCommand => _toggleSelectedCommand ?? (_toggleSelectedCommand = new RelayCommand(ToggleSelectedCommandExecute));
       

        /// <summary>
        /// Updates the pickSelectionType based on the IsSelected and IsBetSlipDisabled variables.
        /// </summary>
        private void SetPickSelectionType()
        {
            // Disabled takes precedence, so a purchased line reads Disabled whether or not it is
            // selected.
            pickSelectionType = IsBetSlipDisabled ? PickSelectionType.Disabled : 
                                IsSelected ? PickSelectionType.Selected : 
                                PickSelectionType.Unselected;

        }


        //If the game was not purchased the user will be able to change the IsSelected between (true/False)   
        private async void ToggleSelectedCommandExecute()
        {
            // A purchased line ignores the toggle.
            if (IsBetSlipDisabled)
            {
                return;
            }

            // Setting IsSelected already recomputes pickSelectionType, so the next call finds no
            // change and raises nothing.
            IsSelected = !IsSelected;

            SetPickSelectionType();
        }

        private bool ToggleCommandCanExecute()
        {
            return ToggleCanExecute();
        }

        protected virtual bool ToggleCanExecute()
        {
            return IsBetSlipDisabled;
        }
    }
}
