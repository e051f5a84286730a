/*
 * Edits the default stake amounts (one for sports, one for cards and four live presets) as text
 * fields that are checked as they change, and writes them back to the settings service when the
 * view-model is cleaned up. The constructor gets the main view-model and the settings from the IoC
 * container, gives every field the same three validation rules, fills each field from its stored
 * nullable amount, and then subscribes so that each edit revalidates that field. Cleanup copies
 * each valid field back, persists the settings and broadcasts that the amounts changed. The
 * allow-default toggle, by contrast, writes through to the settings at once.
 */
using System.ComponentModel;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.MVVM;
using MELNOVIK.Services;
using MELNOVIK.Validation;

namespace MELNOVIK.ViewModels.Settings
{
    public class VmDefaultBetAmounts : VmStgBase
    {
        #region members

        /// <summary>
        /// Main view-model; it is used here only to show the menu.
        /// </summary>
        readonly VmMain _main;
        readonly SettingsService _settings;

        RelayCommand _menuCommand;
        /// <summary>
        /// The sports and cards fields are private and exposed through read-only properties further
        /// down, while the live presets are public auto-properties; all six are handled the same
        /// way.
        /// </summary>
        readonly ValidatableObject<string> _sportsEdit = new ValidatableObject<string>(true);
        public ValidatableObject<string> LivePreset1 { get; } = new ValidatableObject<string>(true);
        public ValidatableObject<string> LivePreset2 { get; } = new ValidatableObject<string>(true);
        public ValidatableObject<string> LivePreset3 { get; } = new ValidatableObject<string>(true);
        public ValidatableObject<string> LivePreset4 { get; } = new ValidatableObject<string>(true);
        readonly ValidatableObject<string> _cardsEdit = new ValidatableObject<string>(true);

        #endregion members


        #region constructors

        public VmDefaultBetAmounts()
        {
            _main = SimpleIoc.Default.GetInstance<VmMain>();
            _settings = SimpleIoc.Default.GetInstance<SettingsService>();

            // Each of the six fields receives the same three rules in the same order: parseable or
            // empty, not negative, and a multiple of the currency's bet rounding step.
            _sportsEdit.Validations.Add(new IsValidDecimalOrNullRule
            {
                ValidationMessage = "Invalid amount."
            });

            _sportsEdit.Validations.Add(new IsNotNegativeDecimalRule
            {
                ValidationMessage = "Amount cannot be negative."
            });

            // The message string is built once here, so it shows BetRoundTo as it stood when the
            // view-model was constructed.
            _sportsEdit.Validations.Add(new IsBetRoundedAmountRule(_settings.Currency)
            {
                ValidationMessage = $"Amount must be a multiple of {_settings.Currency.BetRoundTo}."
            });

            _cardsEdit.Validations.Add(new IsValidDecimalOrNullRule
            {
                ValidationMessage = "Invalid amount."
            });

            _cardsEdit.Validations.Add(new IsNotNegativeDecimalRule
            {
                ValidationMessage = "Amount cannot be negative."
            });

            _cardsEdit.Validations.Add(new IsBetRoundedAmountRule(_settings.Currency)
            {
                ValidationMessage = $"Amount must be a multiple of {_settings.Currency.BetRoundTo}."
            });

            LivePreset1.Validations.Add(new IsValidDecimalOrNullRule
            {
                ValidationMessage = "Invalid amount."
            });

            LivePreset1.Validations.Add(new IsNotNegativeDecimalRule
            {
                ValidationMessage = "Amount cannot be negative."
            });

            LivePreset1.Validations.Add(new IsBetRoundedAmountRule(_settings.Currency)
            {
                ValidationMessage = $"Amount must be a multiple of {_settings.Currency.BetRoundTo}."
            });

            LivePreset2.Validations.Add(new IsValidDecimalOrNullRule
            {
                ValidationMessage = "Invalid amount."
            });

            LivePreset2.Validations.Add(new IsNotNegativeDecimalRule
            {
                ValidationMessage = "Amount cannot be negative."
            });

            LivePreset2.Validations.Add(new IsBetRoundedAmountRule(_settings.Currency)
            {
                ValidationMessage = $"Amount must be a multiple of {_settings.Currency.BetRoundTo}."
            });

            LivePreset3.Validations.Add(new IsValidDecimalOrNullRule
            {
                ValidationMessage = "Invalid amount."
            });

            LivePreset3.Validations.Add(new IsNotNegativeDecimalRule
            {
                ValidationMessage = "Amount cannot be negative."
            });

            LivePreset3.Validations.Add(new IsBetRoundedAmountRule(_settings.Currency)
            {
                ValidationMessage = $"Amount must be a multiple of {_settings.Currency.BetRoundTo}."
            });

            LivePreset4.Validations.Add(new IsValidDecimalOrNullRule
            {
                ValidationMessage = "Invalid amount."
            });

            LivePreset4.Validations.Add(new IsNotNegativeDecimalRule
            {
                ValidationMessage = "Amount cannot be negative."
            });

            LivePreset4.Validations.Add(new IsBetRoundedAmountRule(_settings.Currency)
            {
                ValidationMessage = $"Amount must be a multiple of {_settings.Currency.BetRoundTo}."
            });

            // A stored null becomes an empty field; a stored amount is formatted with the
            // currency's edit format so that it can be typed over.
            _sportsEdit.Value = (_settings.DefaultBetAmountSports.HasValue)
                ? _settings.DefaultBetAmountSports.Value.ToString(_settings.Currency.EditFormat)
                : string.Empty;

            _cardsEdit.Value = (_settings.DefaultBetAmountCards.HasValue)
                ? _settings.DefaultBetAmountCards.Value.ToString(_settings.Currency.EditFormat)
                : string.Empty;

            // LivePreset1 maps to DefaultBetAmountLive, which has no number suffix; presets 2 to 4
            // map to Live2 to Live4.
            LivePreset1.Value = (_settings.DefaultBetAmountLive.HasValue)
                ? _settings.DefaultBetAmountLive.Value.ToString(_settings.Currency.EditFormat)
                : string.Empty;

            LivePreset2.Value = (_settings.DefaultBetAmountLive2.HasValue)
                ? _settings.DefaultBetAmountLive2.Value.ToString(_settings.Currency.EditFormat)
                : string.Empty;

            LivePreset3.Value = (_settings.DefaultBetAmountLive3.HasValue)
                ? _settings.DefaultBetAmountLive3.Value.ToString(_settings.Currency.EditFormat)
                : string.Empty;

            LivePreset4.Value = (_settings.DefaultBetAmountLive4.HasValue)
                ? _settings.DefaultBetAmountLive4.Value.ToString(_settings.Currency.EditFormat)
                : string.Empty;

            // The handlers are attached only after the initial values are assigned, so those
            // assignments do not go through Validatable_PropertyChanged.
            _sportsEdit.PropertyChanged += Validatable_PropertyChanged;
            _cardsEdit.PropertyChanged += Validatable_PropertyChanged;
            LivePreset1.PropertyChanged += Validatable_PropertyChanged;
            LivePreset2.PropertyChanged += Validatable_PropertyChanged;
            LivePreset3.PropertyChanged += Validatable_PropertyChanged;
            LivePreset4.PropertyChanged += Validatable_PropertyChanged;
        }


        /// <summary>
        /// Each field ends in one of three outcomes. If it is valid and empty, its setting is
        /// cleared to null. If it is valid and parses, the parsed decimal is stored; for example
        /// "12.5" stores 12.5. If it is invalid, or valid but rejected by decimal.TryParse under
        /// the current culture, the setting keeps its previous amount. The base cleanup runs only
        /// after the save and the message.
        /// </summary>
        public override void Cleanup()
        {
            // save the values back to the settings
            // it is intentional that a trigger to this only comes from the bet pickers and settings page General menu
            
            // valid, but blank, values just pass along for what they are
            // valid edit values should always be convertible to decimal
            decimal dd;

            // The same valid/empty/parse pattern repeats for each of the six fields; a field that
            // fails validation is skipped rather than cleared.
            if (_sportsEdit.IsValid)
            {
                if (string.IsNullOrEmpty(_sportsEdit.Value))
                    _settings.DefaultBetAmountSports = null;
                else if (decimal.TryParse(_sportsEdit.Value, out dd))
                    _settings.DefaultBetAmountSports = dd;
            }

            if (_cardsEdit.IsValid)
            {
                if (string.IsNullOrEmpty(_cardsEdit.Value))
                    _settings.DefaultBetAmountCards = null;
                else if (decimal.TryParse(_cardsEdit.Value, out dd))
                    _settings.DefaultBetAmountCards = dd;
            }

            if (LivePreset1.IsValid)
            {
                if (string.IsNullOrEmpty(LivePreset1.Value))
                    _settings.DefaultBetAmountLive = null;
                else if (decimal.TryParse(LivePreset1.Value, out dd))
                    _settings.DefaultBetAmountLive = dd;
            }
            if (LivePreset2.IsValid)
            {
                if (string.IsNullOrEmpty(LivePreset2.Value))
                    _settings.DefaultBetAmountLive2 = null;
                else if (decimal.TryParse(LivePreset2.Value, out dd))
                    _settings.DefaultBetAmountLive2 = dd;
            }
            if (LivePreset3.IsValid)
            {
                if (string.IsNullOrEmpty(LivePreset3.Value))
                    _settings.DefaultBetAmountLive3 = null;
                else if (decimal.TryParse(LivePreset3.Value, out dd))
                    _settings.DefaultBetAmountLive3 = dd;
            }
            if (LivePreset4.IsValid)
            {
                if (string.IsNullOrEmpty(LivePreset4.Value))
                    _settings.DefaultBetAmountLive4 = null;
                else if (decimal.TryParse(LivePreset4.Value, out dd))
                    _settings.DefaultBetAmountLive4 = dd;
            }

            // Persist runs once, after all six fields, whether or not any amount changed.
            _settings.Persist();

            // The message is sent after Persist, so listeners that read the settings see the saved
            // amounts.
            Messaging.Send(this, MessageType.DefaultBetAmountsUpdated);

            base.Cleanup();
        }

        #endregion constructors


        #region properties

        /// <summary>
        /// The toggle writes straight into the settings instead of waiting for Cleanup. The
        /// equality check avoids raising a change notification when the value is unchanged.
        /// </summary>
        public bool AllowDefaultBetAmount
        {
            get { return _settings.AllowDefaultBetAmount; }
            set
            {
                if (_settings.AllowDefaultBetAmount != value)
                {
                    _settings.AllowDefaultBetAmount = value;
                    RaisePropertyChanged();
                }
            }
        }

        public ValidatableObject<string> SportsEdit => _sportsEdit;
        public ValidatableObject<string> CardsEdit => _cardsEdit;

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public RelayCommand MenuCommand => _menuCommand ?? (_menuCommand = new RelayCommand(MenuCommandExecute));

        #endregion properties


        #region command handlers

        void MenuCommandExecute()
        {
           // Only asks the main view-model to show its menu; nothing is saved here.
           _main.IsMenuVisible = true;
        }

        #endregion command handlers


        /// <summary>
        /// Reacts only to changes of the "Value" property, and validates the sender only if it
        /// implements IValidity; any other sender is ignored.
        /// </summary>
        void Validatable_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                if (sender is IValidity vt)
                    vt.Validate();
            }
        }
    }
}
