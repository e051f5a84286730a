/*
 * Drives a VIP Preferred enrollment form. The constructor reads field length limits from the
 * string table and a request timeout from the config store, attaches validation rules to the
 * licence, bank account and routing fields, and starts loading the US state list, prefilling
 * licence and state from the response passed in. Each field's change handler revalidates that
 * field, and its confirmation field where one exists, then refreshes whether enrollment may run.
 * Running the command sends the form through the mobile cashier service. A caller awaits Execute,
 * whose task gets the service response or is cancelled by cancel, timeout, session faults or
 * unexpected errors; other API faults only show a message and leave the task pending.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Command;
using MELNOVIK.AppServices;
using MELNOVIK.ServiceModel.Cashier;
using MELNOVIK.ServiceModel;
using MELNOVIK.Model;
using MELNOVIK.Model.Cashier;
using MELNOVIK.Services;
using MELNOVIK.MVVM;
using System.Collections.Generic;

namespace MELNOVIK.ViewModels.Account
{
	public class VmPXPVipPreferedEnrollment : VmStgBase
	{
		#region private fields
		private readonly IApiServiceFactory _svcFactory;
		private readonly SettingsService _settings;
		private readonly StringService _strings;
		private readonly VmNotification _notify;
		private readonly InteractionService _interact;
		/// <summary>
		/// Single result channel shared by the enrollment command, the cancel command and Execute;
		/// the first TrySet call wins and later ones are ignored.
		/// </summary>
		private readonly TaskCompletionSource<GetVIPPreferredInfoResponse> _taskCompletionSource = new TaskCompletionSource<GetVIPPreferredInfoResponse>();
		/// <summary>
		/// Enrollment info supplied by the caller, read only by LoadStates to prefill the licence
		/// and state.
		/// </summary>
		private GetVIPPreferredInfoResponse VIPPreferedInfo;
		/// <summary>
		/// Sent as the request timeout on enrollment; set once in the constructor.
		/// </summary>
		private TimeSpan PXPVipPreferredTimeSpan;

		#endregion

		#region Properties

		public ValidatableObject<string> DrivingLicense { get; } = new ValidatableObject<string>(true);

		private bool _errorMessageVisibililty;
		public bool ErrorMessageVisibility
		{
			get => _errorMessageVisibililty;
			set
			{
				if (_errorMessageVisibililty == value) return;

				_errorMessageVisibililty = value;
				RaisePropertyChanged(nameof(ErrorMessageVisibility));
			}
		}

		private string _errorMessage;
		/// <summary>
		/// Unlike the other setters here, this raises change notification even when the value is
		/// unchanged.
		/// </summary>
		public string ErroMessage
		{
			get => _errorMessage;
			set
			{
				_errorMessage = value;
				RaisePropertyChanged(nameof(ErroMessage));
			}
		}

		/// <summary>
		/// The min/max length properties are set only by the constructor and fixed before
		/// AddingRules reads them into length rules and message text.
		/// </summary>
		private int _drivingLicenseMinLength;
		public int DrivingLicenseMinLength
		{
			get => _drivingLicenseMinLength;
			private set
			{
				if (_drivingLicenseMinLength == value) return;
				_drivingLicenseMinLength = value;
				RaisePropertyChanged();
			}
		}

		private int _drivingLicenseMaxLength;
		public int DrivingLicenseMaxLength
		{
			get => _drivingLicenseMaxLength;
			private set
			{
				if (_drivingLicenseMaxLength == value) return;
				_drivingLicenseMaxLength = value;
				RaisePropertyChanged();
			}
		}

		private int _accountNumberMaxLength;
		public int AccountNumberMaxLength
		{
			get => _accountNumberMaxLength;
			private set
			{
				if (_accountNumberMaxLength == value) return;
				_accountNumberMaxLength = value;
				RaisePropertyChanged();
			}
		}

		private int _routingNumberMaxLength;
		public int RoutingNumberMaxLength
		{
			get => _routingNumberMaxLength;
			private set
			{
				if (_routingNumberMaxLength == value) return;
				_routingNumberMaxLength = value;
				RaisePropertyChanged();
			}
		}

		private int _accountNumberMinLength;
		public int AccountNumberMinLength
		{
			get => _accountNumberMinLength;
			private set
			{
				if (_accountNumberMinLength == value) return;
				_accountNumberMinLength = value;
				RaisePropertyChanged();
			}
		}

		private int _routingNumberMinLength;
		public int RoutingNumberMinLength
		{
			get => _routingNumberMinLength;
			private set
			{
				if (_routingNumberMinLength == value) return;
				_routingNumberMinLength = value;
				RaisePropertyChanged();
			}
		}

		public ValidatableObject<string> ConfirmRoutingNumber { get; } = new ValidatableObject<string>(true);

		public ValidatableObject<string> BankAccountNumber { get; } = new ValidatableObject<string>(true);

		public ValidatableObject<string> ConfirmBankAccountNumber { get; } = new ValidatableObject<string>(true);

		/// <summary>
		/// Enrollment requires this flag, so each change must re-query the command's CanExecute.
		/// </summary>
		private bool _termsAndConditions;
		public bool TermsAndConditions
		{
			get => _termsAndConditions;
			set
			{
				if (_termsAndConditions == value) return;

				_termsAndConditions = value;
				RaisePropertyChanged(nameof(TermsAndConditions));
				EnrollmentCommand.RaiseCanExecuteChanged();
			}
		}

		private bool _termsandcondtionsVisibility;
		public bool TermsAndCondtionsVisibility
		{
			get => _termsandcondtionsVisibility;
			set
			{
				if (_termsandcondtionsVisibility == value) return;

				_termsandcondtionsVisibility = value;
				RaisePropertyChanged(nameof(TermsAndCondtionsVisibility));
			}
		}

		private string _termsandconditionsUrl;
		public string TermsAndConditionsUrl
		{
			get => _termsandconditionsUrl;
			set
			{
				if (_termsandconditionsUrl == value) return;

				_termsandconditionsUrl = value;
				RaisePropertyChanged(nameof(TermsAndConditionsUrl));
			}
		}

		public ObservableCollection<StateProv> StatePickList { get; set; } = new ObservableCollection<StateProv>();

		public ValidatableObject<string> RoutingNumber { get; } = new ValidatableObject<string>(true);

		/// <summary>
		/// -1 means no state is chosen; CanExecute requires a non-negative index, which keeps the
		/// StatePickList lookup in the enrollment request in range.
		/// </summary>
		private int _selectedStateIndex = -1;
		public int SelectedStateIndex
		{
			get => _selectedStateIndex;
			set
			{
				if (_selectedStateIndex == value) return;

				_selectedStateIndex = value;
				RaisePropertyChanged();
				EnrollmentCommand.RaiseCanExecuteChanged();
			}
		}

		private bool _routingNumerInfoVisiblity;
		public bool RoutingNumberInfoVisibility
		{
			get => _routingNumerInfoVisiblity;

			set
			{
				if (_routingNumerInfoVisiblity == value) return;

				_routingNumerInfoVisiblity = value;
				RaisePropertyChanged(nameof(RoutingNumberInfoVisibility));
			}
		}

		#endregion

		#region Commands
		private RelayCommand _enrollmentCommand;
		/// <summary>
		/// Created on first access and reused, so the RaiseCanExecuteChanged calls in setters and
		/// handlers reach the same instance the view binds to.
		/// </summary>
		public RelayCommand EnrollmentCommand => _enrollmentCommand ?? (_enrollmentCommand = new RelayCommand(EnrollmentCommandExecute, EnrollmentCommandCanExecute));

		/// <summary>
		/// Every field must pass its rules and also be non-empty, so a blank field blocks
		/// enrollment even when its rules accept it; IsBusy also stops a second submission while
		/// one is running.
		/// </summary>
		private bool EnrollmentCommandCanExecute()
		{
			return IsBusy == false
				&& DrivingLicense.IsValid && !string.IsNullOrEmpty(DrivingLicense.Value)
				&& SelectedStateIndex >= 0
				&& BankAccountNumber.IsValid && !string.IsNullOrEmpty(BankAccountNumber.Value)
				&& ConfirmBankAccountNumber.IsValid && !string.IsNullOrEmpty(ConfirmBankAccountNumber.Value)
				&& RoutingNumber.IsValid && !string.IsNullOrEmpty(RoutingNumber.Value)
				&& ConfirmRoutingNumber.IsValid && !string.IsNullOrEmpty(ConfirmRoutingNumber.Value)
				&& TermsAndConditions;
		}

		/// <summary>
		/// async void because RelayCommand needs a void action; every exception is caught inside,
		/// so none escapes to the caller.
		/// </summary>
		private async void EnrollmentCommandExecute()
		{
			// Clear any earlier fault message before a new attempt.
			ErroMessage = string.Empty;
			ErrorMessageVisibility = false;
			AddBusy("Please wait...");
			try
			{
				try
				{
					// The licence is always sent with ID type "DL", and the state code comes from
					// the selected pick-list entry.
					GetVIPPreferredInfoResponse resp = await _svcFactory.CreateMobileCashierService().EnrollVIPPreferred(new VIPPreferredEnrollmentForm()
					{
						IDNumber = DrivingLicense.Value,
						IDType = "DL",
						CheckAccountNumber = BankAccountNumber.Value,
						CheckRoutingNumber = RoutingNumber.Value,
						IDState = StatePickList[SelectedStateIndex].SubDivCode,
						RequestTimeout = PXPVipPreferredTimeSpan
					});

					// The success alert shows only for an Enrolled status, but any response,
					// including null or a non-enrolled status, is still passed on as the task
					// result below.
					if (resp != null && resp.EnrollStatus == VIPPreferredEnrollStatus.Enrolled)
					{
						await _interact.DisplayAlert("Success", "Congratulations! You are now a part of VIP Preferred Program!", "Ok");
					}
					_taskCompletionSource.TrySetResult(resp);
				}
				catch (TimeoutException)
				{
					// A timeout is reported as still in progress rather than as a failure, and the
					// caller's task is cancelled.
					await _interact.DisplayAlert("Information", "Its taking longer than usual. Please check your Transaction History or call Global Payment at 1-800-500-1973 for assistance", "Ok");
					_taskCompletionSource.TrySetCanceled();
					return;
				}
				catch (ApiFaultException2 ex)
				{
					// Authentication and session faults notify the rest of the app through
					// Messaging and cancel the caller's task.
					if (ex.Reason == ApiFaultReason.AuthenticationFailure)
					{
						Messaging.Send(this, MessageType.NotAuthorized);
						await Task.WhenAll();
						_taskCompletionSource.TrySetCanceled();
						return;
					}
					else if (ex.Reason == ApiFaultReason.InvalidPlayerSession)
					{
						Messaging.Send(this, MessageType.InvalidPlayerSession);
						await _interact.DisplayAlert("Invalid Session", "Your session has been logged out.", "OK");
						_taskCompletionSource.TrySetCanceled();
						return;
					}
					else
					{
						// Any other API fault is shown inline and the task stays pending, so the
						// command can be run again.
						ErroMessage = ex.Message;
						ErrorMessageVisibility = true;
						return;
					}
				}
				catch (Exception exception)
				{
					// Unexpected exceptions go to the shared notification handler, then the
					// caller's task is cancelled.
					await _notify.HandleException(exception);
					_taskCompletionSource.TrySetCanceled();
					return;
				}
			}
			finally
			{
				// Runs on every path, including the early returns, so the busy marker added above
				// is always removed.
				RemoveBusy("Please wait...");
			}
		}
		private RelayCommand _termsandconditionsCommand;
		public RelayCommand TermsAndConditionsCommand => _termsandconditionsCommand ?? (_termsandconditionsCommand = new RelayCommand(TermsAndConditionsCommandExecute, TermsAndConditionsCommandCanExecute));

		private bool TermsAndConditionsCommandCanExecute()
		{
			return true;
		}

		/// <summary>
		/// Shows or hides the terms text; CanExecute is always true.
		/// </summary>
		private void TermsAndConditionsCommandExecute()
		{
			TermsAndCondtionsVisibility = !TermsAndCondtionsVisibility;
		}

		#endregion

		#region Contructor
		/// <summary>
		/// Services come from the SimpleIoc default container, so each must be registered before
		/// this view model is built.
		/// </summary>
		public VmPXPVipPreferedEnrollment(GetVIPPreferredInfoResponse resp)
		{
			VIPPreferedInfo = resp;
			_svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
			_settings = SimpleIoc.Default.GetInstance<SettingsService>();
			_strings = SimpleIoc.Default.GetInstance<StringService>();
			_notify = SimpleIoc.Default.GetInstance<VmNotification>();
			_interact = SimpleIoc.Default.GetInstance<InteractionService>();

			// Lengths must be assigned before AddingRules, since the length rules and their
			// messages take these values at construction.
			DrivingLicenseMinLength = SettingValidationValues("MobilePXPVipPrefered.DrivingLicenseMinlength", 6);
			DrivingLicenseMaxLength = SettingValidationValues("MobilePXPVipPrefered.DrivingLicenseMaxlength", 30);
			AccountNumberMinLength = SettingValidationValues("MobilePXPVipPrefered.AccountNumberMinlength", 4);
			AccountNumberMaxLength = SettingValidationValues("MobilePXPVipPrefered.AccountNumberMaxlength", 18);
			RoutingNumberMinLength = SettingValidationValues("MobilePXPVipPrefered.RoutingNumberMinlength", 9);
			RoutingNumberMaxLength = SettingValidationValues("MobilePXPVipPrefered.RoutingNumberMaxlength", 9);
			// The timeout setting is read as whole seconds: "45" gives 45 seconds, and a value
			// that does not parse falls back to 30 seconds.
			if (int.TryParse(_settings.ConfigStore.GetValue("MobileService.App.VIPPreferredTimeout", "30"), out int value))
			{
				PXPVipPreferredTimeSpan = new TimeSpan(0, 0, value);
			}
			else
			{
				PXPVipPreferredTimeSpan = new TimeSpan(0, 0, 30);
			}
			// Rules are added before the handlers subscribe, so the first validation a handler
			// triggers already has its full rule set.
			AddingRules();
			DrivingLicense.PropertyChanged += DrivingLicense_PropertyChanged;
			BankAccountNumber.PropertyChanged += BankAccountNumber_PropertyChanged;
			ConfirmBankAccountNumber.PropertyChanged += ConfirmBankAccountNumber_PropertyChanged;
			RoutingNumber.PropertyChanged += RoutingNumber_PropertyChanged;
			ConfirmRoutingNumber.PropertyChanged += ConfirmRoutingNumber_PropertyChanged;
			// A string-table result equal to its own key is treated as missing, and the built-in
			// address is used instead.
			TermsAndConditionsUrl = _strings["PXPVipPrefered.EnrollmentTermsConditionsUrl"] != "PXPVipPrefered.EnrollmentTermsConditionsUrl"
				? _strings["PXPVipPrefered.EnrollmentTermsConditionsUrl"] : "https://www.vippreferred.com/en/terms-of-service";
			// Not awaited: the constructor returns while the state list loads in the background.
			LoadStates();
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Reads from the string table, not the config store. A stored "8" gives 8, while a missing
		/// key, an empty value or text such as "abc" gives defaultValue.
		/// </summary>
		private int SettingValidationValues(string key, int defaultValue)
		{
			string values = string.Empty;
			bool hasString = _strings.TryGetValue(key, out values);
			if (!string.IsNullOrEmpty(values) && hasString)
			{
				int outValue = 0;
				if (int.TryParse(values, out outValue))
				{
					return outValue;
				}
				else
				{
					return defaultValue;
				}
			}
			return defaultValue;
		}

		private void DrivingLicense_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Changes to Value revalidate the field; changes to IsValid only need the command
			// refreshed.
			if (e.PropertyName == nameof(DrivingLicense.Value))
			{
				DrivingLicense.Validate();
				EnrollmentCommand.RaiseCanExecuteChanged();
			}
			else if (e.PropertyName == nameof(DrivingLicense.IsValid))
			{
				EnrollmentCommand.RaiseCanExecuteChanged();
			}
		}

		private void RoutingNumber_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(RoutingNumber.Value))
			{
				RoutingNumber.Validate();
				// The confirmation rule compares against this field, so editing the original must
				// recheck the confirmation too.
				ConfirmRoutingNumber.Validate();
				EnrollmentCommand.RaiseCanExecuteChanged();
			}
			else if (e.PropertyName == nameof(RoutingNumber.IsValid))
			{
				EnrollmentCommand.RaiseCanExecuteChanged();
			}
		}

		private void ConfirmBankAccountNumber_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(ConfirmBankAccountNumber.Value))
			{
				ConfirmBankAccountNumber.Validate();
				EnrollmentCommand.RaiseCanExecuteChanged();
			}
			else if (e.PropertyName == nameof(ConfirmBankAccountNumber.IsValid))
			{
				EnrollmentCommand.RaiseCanExecuteChanged();
			}
		}

		private void ConfirmRoutingNumber_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(ConfirmRoutingNumber.Value))
			{
				ConfirmRoutingNumber.Validate();
				EnrollmentCommand.RaiseCanExecuteChanged();
			}
			else if (e.PropertyName == nameof(ConfirmRoutingNumber.IsValid))
			{
				EnrollmentCommand.RaiseCanExecuteChanged();
			}
		}

		private void BankAccountNumber_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(BankAccountNumber.Value))
			{
				BankAccountNumber.Validate();
				// Same as for the routing number: the confirmation's match rule depends on this
				// value.
				ConfirmBankAccountNumber.Validate();
				EnrollmentCommand.RaiseCanExecuteChanged();
			}
			else if (e.PropertyName == nameof(BankAccountNumber.IsValid))
			{
				EnrollmentCommand.RaiseCanExecuteChanged();
			}
		}

		/// <summary>
		/// Rules run in the order added here; the confirmation fields only check that they match
		/// their originals, and the other rules are checked on the original fields.
		/// </summary>
		private void AddingRules()
		{
			BankAccountNumber.Validations.Add(new IsValidIntOrNullRule { ValidationMessage = "Invalid Account Number." });
			BankAccountNumber.Validations.Add(new IsNotNegativeDecimalRule { ValidationMessage = "Number cannot be negative." });

			RoutingNumber.Validations.Add(new IsValidIntOrNullRule { ValidationMessage = "Invalid Routing Number." });
			RoutingNumber.Validations.Add(new IsNotNegativeDecimalRule { ValidationMessage = "Number cannot be negative." });


			DrivingLicense.Validations.Add(new IsValidAlphaNumericRule { ValidationMessage = "Only Alpha Numeric is Valid" });
			DrivingLicense.Validations.Add(new IsValidLengthRule(DrivingLicenseMinLength, DrivingLicenseMaxLength) { ValidationMessage = $"Driving License must be {DrivingLicenseMinLength} to {DrivingLicenseMaxLength} characters." });

			BankAccountNumber.Validations.Add(new IsValidLengthRule(AccountNumberMinLength, AccountNumberMaxLength) { ValidationMessage = $"Account Number must be {AccountNumberMinLength} to {AccountNumberMaxLength} characters." });
			// The match rule is given the BankAccountNumber object itself, so it checks against
			// that field's current value whenever it runs.
			ConfirmBankAccountNumber.Validations.Add(new RepeatPasswordMatchRule(BankAccountNumber) { ValidationMessage = "Account Numbers don't match." });

			// Min and max default to 9, so the message names only the max; if configured to
			// differ, the rule still enforces the range while the message shows one number.
			RoutingNumber.Validations.Add(new IsValidLengthRule(RoutingNumberMinLength, RoutingNumberMaxLength) { ValidationMessage = $"Routing Number must be {RoutingNumberMaxLength} characters." });
			ConfirmRoutingNumber.Validations.Add(new RepeatPasswordMatchRule(RoutingNumber) { ValidationMessage = "Routing Numbers don't match." });
		}

		/// <summary>
		/// async void, started from the constructor; any failure is routed to the notification
		/// handler, leaving the list empty or partly filled.
		/// </summary>
		private async void LoadStates()
		{
			AddBusy("Please wait...");
			try
			{
				IEnumerable<StateProv> list = await this._svcFactory.CreateMobilePlayerService().ListCountrySubdivs("US");
				foreach (StateProv item in list)
				{
					StatePickList.Add(item);
				}
				// Items are appended one by one to the same collection, and this extra
				// notification tells bindings the whole list has changed.
				RaisePropertyChanged(() => StatePickList);

				// Prefill runs only after the list is filled, since choosing a state needs an
				// index into it.
				if (VIPPreferedInfo != null && VIPPreferedInfo.EnrollmentFormFields != null && VIPPreferedInfo.EnrollmentFormFields.Count > 0)
				{
					string dlValue = string.Empty;
					bool isExists = VIPPreferedInfo.EnrollmentFormFields.TryGetValue("DL", out dlValue);
					// With no "DL" entry the licence is initialised with null.
					DrivingLicense.Initialize(isExists ? dlValue : null);
					string stateCode = string.Empty;
					if (VIPPreferedInfo.EnrollmentFormFields.TryGetValue("IDState", out stateCode))
					{
						// A stored state code that matches no list entry leaves the index at -1,
						// so the user must pick a state.
						StateProv state = StatePickList.Where(e => e.SubDivCode == stateCode).FirstOrDefault();
						if (state != null)
						{
							SelectedStateIndex = StatePickList.IndexOf(state);
						}
					}
				}
			}
			catch (Exception e)
			{
				await this._notify.HandleException(e);
			}
			finally
			{
				RemoveBusy("Please wait...");
			}
		}
		#endregion

		/// <summary>
		/// The returned task completes only through enrollment or cancellation; a caller that
		/// awaits it waits until one of those paths completes it.
		/// </summary>
		internal Task<GetVIPPreferredInfoResponse> Execute()
		{
			return _taskCompletionSource.Task;
		}

		#region Cancel Command

		private RelayCommand _cancelCommand;
		public RelayCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(CancelCommandExecute, CancelCommandCanExecute));

		private bool CancelCommandCanExecute()
		{
			return true;
		}

		private void CancelCommandExecute()
		{
			// Cancelling completes the caller's task unless another path has already completed it.
			_taskCompletionSource.TrySetCanceled();
		}
		#endregion

		#region Routing Info Command
		private RelayCommand _routingNumberInfoCommand;
		public RelayCommand RoutingNumberInfoCommand => _routingNumberInfoCommand ?? (_routingNumberInfoCommand = new RelayCommand(RoutingNumInfoCommandExecute, RoutingNumInfoCommandCanExecute));

		private bool RoutingNumInfoCommandCanExecute()
		{
			return true;
		}

		/// <summary>
		/// Toggles the routing-number help; CanExecute is always true.
		/// </summary>
		private void RoutingNumInfoCommandExecute()
		{
			RoutingNumberInfoVisibility = !RoutingNumberInfoVisibility;
		}
		#endregion
	}

	/// <summary>
	/// Validation rule accepting only letters and digits, for the driving licence field.
	/// </summary>
	public class IsValidAlphaNumericRule : IValidationRule<string>
	{
		public string ValidationMessage { get; set; }

		public bool Check(string value)
		{
			// Char.IsLetterOrDigit accepts any Unicode letter or digit, not only ASCII; an empty
			// string passes because All is true for no characters.
			return value.All(x => Char.IsLetterOrDigit(x));
		}
	}
}
