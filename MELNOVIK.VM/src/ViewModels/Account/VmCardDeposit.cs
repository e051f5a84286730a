/*
 * Collects a deposit amount, checks it against configured limits and any server-side
 * responsible-gaming rejection, then runs the payment in a modal web view and reports the outcome
 * through a task completion source that callers await via Execute. VmCardDeposit owns the amount
 * field, its rule chain and the shared flow; VmPaypalDeposit and VmPayNearMeDeposit override the
 * limit lookup and the payment step with their own web view, service and result type. The virtual
 * limit setup runs inside the base constructor. Each payment run copies the typed amount into
 * depositamount before clearing the field, so tracking after the web view returns can still read
 * it. RGLimitExceptionValidation turns a stored API fault into a failing rule until the amount is
 * edited again.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.Model;
using MELNOVIK.Model.Cashier;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Cashier;
using MELNOVIK.MVVM;
using MELNOVIK.Validation;
using MELNOVIK.Services;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using MELNOVIK.AppsFlyer;
using Xamarin.Forms;
using MELNOVIK.Indigo.Models;


namespace MELNOVIK.ViewModels.Account
{
	/// <summary>
	/// Subclasses reuse the amount field, rule chain and DepositEventTracking but declare their own
	/// completion source and Execute, so which task a caller gets depends on the static type it
	/// holds.
	/// </summary>
	public class VmCardDeposit : VmStgBase
	{
		/// <summary>
		/// Bound amount text, checked by the five rules the constructor adds, in order.
		/// </summary>
		public ValidatableObject<string> CardDepositAmount { get; } = new ValidatableObject<string>(true);

		/// <summary>
		/// Quick-pick amounts, filled once in the constructor from config.
		/// </summary>
		public ObservableCollection<string> PreDefinedAmounts { get; set; } = new ObservableCollection<string>();

		/// <summary>
		/// Completes once per instance: with the processor result, a synthetic Fail for
		/// insufficient funds, or cancelled for auth, session and other faults; a second SetResult
		/// or SetCanceled on a TaskCompletionSource throws InvalidOperationException.
		/// </summary>
		readonly TaskCompletionSource<GetPXPTptcResponse> _taskCompletionSource = new TaskCompletionSource<GetPXPTptcResponse>();

		protected readonly NavigationService2 _nav;
		protected readonly VmNotification _notify;
		protected readonly SettingsService _settings;
		protected readonly StringService _strings;
		protected readonly IApiServiceFactory _svcFactory;
		protected readonly InteractionService _interact;

		PXPPaymentOptions _paymentMethod;

		public PXPPaymentOptions PaymentMethod
		{
			get { return _paymentMethod; }
			set
			{
				_paymentMethod = value;
				RaisePropertyChanged("PaymentMethod");
			}
		}

		string _pageTitle;
		public string PageTitle
		{
			get { return _pageTitle; }
			set
			{
				_pageTitle = value;
				RaisePropertyChanged("PageTitle");
			}
		}

		string _buttonText;
		public string ButtonText
		{
			get { return _buttonText; }
			set
			{
				_buttonText = value;
				RaisePropertyChanged("ButtonText");
			}
		}

		bool _buttonVisibility = true;
		public bool ButtonVisibility
		{
			get { return _buttonVisibility; }
			set
			{
				_buttonVisibility = value;
				RaisePropertyChanged("ButtonVisibility");
			}
		}

		bool _pageInfoVisibility;
		public bool PageInfoVisibility
		{
			get { return _pageInfoVisibility; }
			set
			{
				_pageInfoVisibility = value;
				RaisePropertyChanged("PageInfoVisibility");
			}
		}

		bool _labelSpecificInfoVisibility;
		public bool LabelSpecificInfoVisibility
		{
			get { return _labelSpecificInfoVisibility; }
			set
			{
				_labelSpecificInfoVisibility = value;
				RaisePropertyChanged("LabelSpecificInfoVisibility");
			}
		}

		decimal _playerAccountBalance;
		public decimal PlayerAccountBalance
		{
			get { return _playerAccountBalance; }
			// Only LoadBalance writes this; the equality check avoids redundant change
			// notifications.
			private set
			{
				if (_playerAccountBalance == value)
					return;
				_playerAccountBalance = value;
				RaisePropertyChanged("PlayerAccountBalance");
			}
		}

		decimal _minDepositAmount;
		public decimal MinDepositAmount
		{
			get { return _minDepositAmount; }
			// Retargets the shared minimum rule, rebuilds its message from CurrencyCode and the
			// configured currency format, and revalidates the current amount so the error updates
			// at once. Because of the equality check, a configured value equal to the current one
			// (0 at first) leaves the rule and its message untouched.
			set
			{
				if (_minDepositAmount == value)
					return;
				_minDepositAmount = value;
				RaisePropertyChanged("MinDepositAmount");
				_depositamountMinimumRule.MinimumValue = value;
				_depositamountMinimumRule.ValidationMessage = $"Please enter an amount greater than the minimum deposit of {CurrencyCode} {value.ToString(_settings.Currency.Format)}";
				CardDepositAmount.Validate();
			}
		}

		RelayCommand _amountClearCommand;
		public RelayCommand AmountClearCommand
		{
			get
			{
				return _amountClearCommand ?? (_amountClearCommand = new RelayCommand(
					AmountClearCommandExecute,
					AmountClearCommandCanExecute));
			}
		}

		bool AmountClearCommandCanExecute()
		{
			return true;
		}

		/// <summary>
		/// Resets the input to an empty state rather than an empty string.
		/// </summary>
		void AmountClearCommandExecute()
		{
			CardDepositAmount.Initialize(null);
		}

		string _currencyCode;
		public string CurrencyCode
		{
			get { return _currencyCode; }
			set
			{
				_currencyCode = value;
				RaisePropertyChanged("CurrencyCode");
			}
		}


		readonly DecimalMinimumRule _depositamountMinimumRule = new DecimalMinimumRule();

		decimal _MaxDepositAmount;
		public decimal MaxDepositAmount
		{
			get { return _MaxDepositAmount; }
			// Same pattern as MinDepositAmount, for the shared maximum rule.
			set
			{
				if (_MaxDepositAmount == value)
					return;
				_MaxDepositAmount = value;
				RaisePropertyChanged("MaxDepositAmount");
				_depositamountMaximumRule.MaximumValue = value;
				_depositamountMaximumRule.ValidationMessage = $"The maximum deposit for this option is {CurrencyCode} {value.ToString(_settings.Currency.Format)}";
				CardDepositAmount.Validate();
			}
		}

		readonly DecimalMaximumRule _depositamountMaximumRule = new DecimalMaximumRule();
		protected readonly RGLimitExceptionValidation _rgDepositAmountRule;


		RelayCommand _proceedPaymentCommand;

		protected string depositamount;
		private readonly IEventTrackerService _eventTracker;

		protected readonly VmMain _main;

		bool IsFirstDepositTrackEnable;
		public RelayCommand ProceedPaymentCommand
		{
			get
			{
				return _proceedPaymentCommand ?? (_proceedPaymentCommand = new RelayCommand(
					ProceedPaymentCommandExecute,
					ProceedPaymentCommandCanExecute));
			}
		}

		/// <summary>
		/// IsValidDecimalOrNullRule accepts null, so the emptiness check is what blocks a blank
		/// submit; IsBusy blocks a second run while one is in progress.
		/// </summary>
		bool ProceedPaymentCommandCanExecute()
		{
			return !IsBusy
				&& CardDepositAmount.IsValid && !string.IsNullOrEmpty(CardDepositAmount.Value);
		}

		/// <summary>
		/// Async void wrapper so the command can start the overridable Task-returning flow.
		/// </summary>
		async void ProceedPaymentCommandExecute()
		{
			await ProceedPaymentExecution();
		}

		protected virtual async Task ProceedPaymentExecution()
		{
			AddBusy("Please wait...");

			try
			{
				GetPXPTptcResponse enrollFundResult = null;
				// Copied before Initialize(null) below clears the field; DepositEventTracking
				// parses this copy after the web view returns.
				depositamount = CardDepositAmount.Value;
				VmPaymentWebView<GetPXPTptcResponse> vm = new VmPXPCardWebView(new PXPCardPaymentService(CardDepositAmount.Value, _paymentMethod));
				await _nav.PushModal(ViewKey.SightlineWebView, vm);
				CardDepositAmount.Initialize(null);

				try
				{
					// A cancellation surfaces as OperationCanceledException, caught and ignored
					// below, leaving enrollFundResult null so neither completion nor tracking
					// runs.
					using (var cts = new CancelOnCleanupTokenSource(this))
					{
						enrollFundResult = await vm.ExecuteEnrollFund(cts.Token);
					}
				}
				catch (OperationCanceledException)
				{
				}
				catch (ApiFaultException2 f)
				{
					// Storing the fault makes the RG rule fail, so the field shows the message and
					// the command disables until the next edit clears it in
					// CardDepositAmount_PropertyChanged. The completion source stays pending, so
					// the user can retry.
					if (f.Reason == ApiFaultReason.RgDepositLimitExceeded)
					{
						string msg = "Player Limit Exceeded";
						_strings.TryGetValue("Fault.Message.RgDepositLimitExceeded", out msg);
						_rgDepositAmountRule.Exception = f;
						_rgDepositAmountRule.ValidationMessage = msg;
						CardDepositAmount.Validate();
						ProceedPaymentCommand.RaiseCanExecuteChanged();
					}
					else if (f.Reason == ApiFaultReason.InsufficientFunds)
					{
						// Insufficient funds completes the caller's task with a Fail status rather
						// than cancelling, so the caller gets an ordinary result carrying the
						// friendly message.
						_taskCompletionSource.SetResult(new GetPXPTptcResponse() { Status = TptcTransStatus.Fail, ISOFriendlyMessage = "Your account has insufficient funds for this transaction." });
					}
					else if(f.Reason == ApiFaultReason.NotAuthorized)
					{
						// Broadcasts the auth failure to listeners, then cancels the caller's
						// task.
						Messaging.Send(this, MessageType.NotAuthorized);
						await Task.WhenAll();
						_taskCompletionSource.SetCanceled();
					}
					else if (f.Reason == ApiFaultReason.InvalidPlayerSession)
					{
						Messaging.Send(this, MessageType.InvalidPlayerSession);
						await _interact.DisplayAlert("Invalid Session", "Your session has been logged out.", "OK");
						_taskCompletionSource.SetCanceled();
					}
					else
					{
						// Any other fault reason shows its own message and cancels.
						await _interact.DisplayAlert("Error", f.Message, "OK");
						_taskCompletionSource.SetCanceled();
					}
				}
				finally
				{
					// Runs after success, cancellation and every fault branch, so the web view is
					// popped even when a catch branch throws before the outer handler sees it.
					_nav.PopModal();
				}

				// Cancelled and faulted runs leave this null and skip completion and tracking.
				if (enrollFundResult != null)
					AfterFund(enrollFundResult);


			}
			catch (Exception ex)
			{
				// Anything outside the fault mapping, such as navigation errors or a second
				// completion, goes to the shared notifier; the busy label is removed either way.
				await _notify.HandleException(ex);
			}
			finally
			{
				RemoveBusy("Please wait...");
			}
		}

		/// <summary>
		/// Only an Approved status is tracked, but any non-null result, including a failure, clears
		/// the captured amount and completes the caller's task.
		/// </summary>
		private async void AfterFund(GetPXPTptcResponse enrollFundResult)
		{
			if (enrollFundResult != null)
			{
				if (enrollFundResult.Status == TptcTransStatus.Approved)
				{
					DepositEventTracking();
				}
				depositamount = string.Empty;
				_taskCompletionSource.SetResult(enrollFundResult);
			}
		}

		/// <summary>
		/// Does nothing when the captured amount doesn't parse as decimal, e.g. "" after a prior
		/// completion. Otherwise it starts FirstDepositTracking without awaiting it, reports the
		/// deposit with account number, amount and method name, fills the shared AppEvent with
		/// product, method, event type and any stored FCM token, and registers it.
		/// </summary>
		protected void DepositEventTracking()
		{
			if (decimal.TryParse(depositamount, out decimal resultamount))
			{
				FirstDepositTracking(resultamount);
				_eventTracker?.Deposited(_main.AcctNum, resultamount, this.PaymentMethod.ToString());
				var service = DependencyService.Resolve<Platform.IApplicationTrackingService>();
				AppEvent.Instance.Product = Indigo.Models.Constants.Product.SPORTS.ToString();
				AppEvent.Instance.SportsDepositMethod = this.PaymentMethod.ToString();
				AppEvent.Instance.EventType = Indigo.Models.SPORTS.EVENTS.DEPOSIT.ToString();
				// The token is copied only when the "Fcmtocken" property exists and is non-empty.
				if (Xamarin.Forms.Application.Current.Properties.ContainsKey("Fcmtocken") && !string.IsNullOrEmpty(Xamarin.Forms.Application.Current.Properties["Fcmtocken"].ToString()))
				{
					AppEvent.Instance.FCMId = Xamarin.Forms.Application.Current.Properties["Fcmtocken"].ToString();
				}
				service.registerAppEvent();
				// With a token present but no country on AppEvent yet, the device country and
				// state lookup is requested.
				if (Xamarin.Forms.Application.Current.Properties.ContainsKey("Fcmtocken") && !string.IsNullOrEmpty(Xamarin.Forms.Application.Current.Properties["Fcmtocken"].ToString()))
				{
					if (string.IsNullOrEmpty(AppEvent.Instance.Country))
					{
						var deviceinfo = DependencyService.Resolve<Platform.IMoreDeviceInfo>();
						deviceinfo.GetDeviceCountryState();
					}
				}
			}
		}

		/// <summary>
		/// Runs at most once per account per device: either answer from CheckForOnlineFirstDeposit
		/// stores a key such as "IsFirstDepositTrack123" for account 123, and once stored the check
		/// is skipped. Nothing happens when the config flag parsed false.
		/// </summary>
		private async void FirstDepositTracking(decimal resultamount)
		{
			MobileCashierService _cashierService = _svcFactory.CreateMobileCashierService();
			if (IsFirstDepositTrackEnable && !Application.Current.Properties.ContainsKey("IsFirstDepositTrack" + _main.AcctNum))
			{
				try
				{
					var result = await _cashierService.CheckForOnlineFirstDeposit();
					if (result)
					{
						_eventTracker?.FirstDeposit(_main.AcctNum, resultamount, this.PaymentMethod.ToString());
						Application.Current.Properties["IsFirstDepositTrack" + _main.AcctNum] = true;
						await Application.Current.SavePropertiesAsync();
					}
					else
					{
						Application.Current.Properties["IsFirstDepositTrack" + _main.AcctNum] = false;
						await Application.Current.SavePropertiesAsync();
					}
				}
				catch (ApiFaultException2 f)
				{
					// API faults go to the notifier; other exceptions are swallowed, and if the
					// check itself throws no key is stored, so the next approved deposit tries
					// again.
					await _notify.HandleException(f);
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Collaborators come from SimpleIoc; the event tracker comes from DependencyService and
		/// may be null, hence the ?. calls. The parameter shares the field's name and is stored
		/// through the PaymentMethod property.
		/// </summary>
		public VmCardDeposit(PXPPaymentOptions _paymentMethod)
		{
			_svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
			_nav = SimpleIoc.Default.GetInstance<NavigationService2>();
			_notify = SimpleIoc.Default.GetInstance<VmNotification>();
			_interact = SimpleIoc.Default.GetInstance<InteractionService>();
			_settings = SimpleIoc.Default.GetInstance<SettingsService>();
			_strings = SimpleIoc.Default.GetInstance<StringService>();
			_eventTracker = DependencyService.Get<IEventTrackerService>();
			_main = SimpleIoc.Default.GetInstance<VmMain>();
			_rgDepositAmountRule = new RGLimitExceptionValidation();
			depositamount = string.Empty;
			PaymentMethod = _paymentMethod;
			// A resource value parsing as true shows the specific label and hides page info; false
			// does the reverse, and unparseable text shows page info.
			if (bool.TryParse(_strings["PXPCardDeposit.LabelSpecificInfo"], out bool visibility))
			{
				LabelSpecificInfoVisibility = visibility;
				PageInfoVisibility = !visibility;
			}
			else
			{
				LabelSpecificInfoVisibility = false;
				PageInfoVisibility = true;
			}
			ButtonVisibility = true;
			// Base button label; CardDepositAmount_PropertyChanged appends currency and amount to
			// it.
			ButtonText = Application.Current.Resources["PXPCardDeposit.PayNearMeDeposit"].ToString();
			string isFirstDepositEnable = _settings.ConfigStore.GetValue("MobileService.App.IsFirstDepositTrackEnable", "true");

			// For "25,abc,75", "25" and "75" are kept; entries failing int parsing, such as
			// "12.5", are dropped, and if none survive the list falls back to 50, 100 and 150.
			string[] amount = _settings.ConfigStore.GetValue("MobileService.App.PredefinedAmounts", "50,100,150").Split(',');

			if (amount.Length > 0)
			{
				foreach (var item in amount)
				{
					if (int.TryParse(item, out int result))
					{
						PreDefinedAmounts.Add(item);
					}
				}
				if (PreDefinedAmounts.Count <= 0)
				{
					PreDefinedAmounts.Add("50");
					PreDefinedAmounts.Add("100");
					PreDefinedAmounts.Add("150");
				}
			}
			else
			{
				PreDefinedAmounts.Add("50");
				PreDefinedAmounts.Add("100");
				PreDefinedAmounts.Add("150");
			}

			// Default is "true"; any non-boolean config text disables first-deposit tracking.
			if (bool.TryParse(isFirstDepositEnable, out bool trackFirstDeposit))
			{
				IsFirstDepositTrackEnable = trackFirstDeposit;
			}
			else
			{
				IsFirstDepositTrackEnable = false;
			}

			// Methods not listed keep a null title; PayNearMe also hides the button.
			if (PaymentMethod == PXPPaymentOptions.VisaCard)
			{
				PageTitle = "Visa Card Deposit";
			}
			else if (PaymentMethod == PXPPaymentOptions.MasterCard)
			{
				PageTitle = "Master Card Deposit";
			}
			else if (PaymentMethod == PXPPaymentOptions.Paypal)
			{
				PageTitle = "PayPal Deposit";
			}
			else if (PaymentMethod == PXPPaymentOptions.PayNearMe)
			{
				PageTitle = "PayNearMe Deposit";
				ButtonVisibility = false;
			}
			// Rule order: format, sign, min, max, then the RG fault rule; min and max are the
			// shared instances the limit setters retarget.
			CardDepositAmount.Validations.Add(new IsValidDecimalOrNullRule() { ValidationMessage = "Invalid amount." });
			CardDepositAmount.Validations.Add(new IsNotNegativeDecimalRule() { ValidationMessage = "Amount cannot be negative." });
			CardDepositAmount.Validations.Add(_depositamountMinimumRule);
			CardDepositAmount.Validations.Add(_depositamountMaximumRule);
			CardDepositAmount.Validations.Add(_rgDepositAmountRule);
			CardDepositAmount.PropertyChanged += CardDepositAmount_PropertyChanged;
			// Virtual call from the constructor: an override runs before the derived constructor
			// body, so it may only use fields the base has set, such as _settings. CurrencyCode is
			// set first in each version because the min and max messages embed it.
			SettingMinMaxDepositLimits();
			CardDepositAmount.Initialize(null);
		}
		/// <summary>
		/// Card limits from config, defaulting to 0 when unset.
		/// </summary>
		protected virtual void SettingMinMaxDepositLimits()
		{
			CurrencyCode = _settings.ConfigStore.GetValue("MobilePXPCard.CurrencyCode", "USD");
			MinDepositAmount = _settings.ConfigStore.GetValue("MobilePXPCard.MinDeposit", 0);
			MaxDepositAmount = _settings.ConfigStore.GetValue("MobilePXPCard.MaxDeposit", 0);
		}

		/// <summary>
		/// Stays pending until the payment flow sets a result or cancels.
		/// </summary>
		internal Task<GetPXPTptcResponse> Execute()
		{
			return _taskCompletionSource.Task;
		}
		/// <summary>
		/// A null response leaves the balance unchanged; errors go to the notifier under a separate
		/// busy label.
		/// </summary>
		async void LoadBalance()
		{
			AddBusy("Loading");
			try
			{
				var svc = _svcFactory.CreateMobilePlayerService();
				var resp = await svc.GetBalance();
				if (resp != null)
					PlayerAccountBalance = resp.WithdrawableBalance;
			}
			catch (Exception ex)
			{
				await _notify.HandleException(ex);
			}
			finally
			{
				RemoveBusy("Loading");
			}
		}


		/// <summary>
		/// Each amount edit clears any stored RG fault before revalidating, so a server rejection
		/// lasts only until the user changes the amount. With label "Deposit" and code USD, typing
		/// 50 then 100 gives "Deposit USD 50" then "Deposit USD 100": once the code is in the
		/// label, it is rebuilt from the resource instead of appended again.
		/// </summary>
		void CardDepositAmount_PropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(CardDepositAmount.Value))
			{
				_rgDepositAmountRule.Exception = null;
				CardDepositAmount.Validate();

				if (ButtonText.Contains(CurrencyCode))
				{
					ButtonText = "";
					ButtonText = Application.Current.Resources["PXPCardDeposit.PayNearMeDeposit"].ToString() + " " + CurrencyCode + " " + CardDepositAmount.Value;
				}
				else
				{
					ButtonText = ButtonText + " " + CurrencyCode + " " + CardDepositAmount.Value;
				}

				ProceedPaymentCommand.RaiseCanExecuteChanged();
			}
			else if (e.PropertyName == nameof(CardDepositAmount.IsValid))
			{
				// Validity can change without a Value edit, e.g. when a limit setter revalidates,
				// so the command is refreshed here too.
				ProceedPaymentCommand.RaiseCanExecuteChanged();
			}
		}
	}

	/// <summary>
	/// PayPal variant: PayPal limit keys, a PayPal web view returning DepositResp, and its own
	/// completion source and Execute hiding the base ones.
	/// </summary>
	public class VmPaypalDeposit : VmCardDeposit
	{
		/// <summary>
		/// Own copy of the method for building the payment service, since the base field is
		/// private.
		/// </summary>
		PXPPaymentOptions _paymentMethod;

		readonly TaskCompletionSource<DepositResp> _taskCompletionSource = new TaskCompletionSource<DepositResp>();
		public VmPaypalDeposit(PXPPaymentOptions paymentMethod)
			: base(paymentMethod)
		{
			_paymentMethod = paymentMethod;
			PageInfoVisibility = false;
			LabelSpecificInfoVisibility = false;
		}
		internal Task<DepositResp> Execute()
		{
			return _taskCompletionSource.Task;
		}

		protected override void SettingMinMaxDepositLimits()
		{
			CurrencyCode = _settings.ConfigStore.GetValue("MobilePXPCard.CurrencyCode", "USD");
			MinDepositAmount = _settings.ConfigStore.GetValue("MobilePayPal.MinDeposit", 0);
			// Maximum defaults to 30 when unset.
			MaxDepositAmount = _settings.ConfigStore.GetValue("MobilePayPal.MaxDeposit", 30);
		}

		/// <summary>
		/// Same shape as the base flow, except InvalidOperationException from the enroll await is
		/// also ignored, and the NotAllowedOnBasicCard fault is shown through the RG rule with the
		/// server's message, like a limit rejection.
		/// </summary>
		protected override async Task ProceedPaymentExecution()
		{
			AddBusy("Please wait...");

			try
			{
				DepositResp enrollFundResult = null;
				depositamount = CardDepositAmount.Value;
				VmPaymentWebView<DepositResp> vm = new VmPXPPaypalWebView(new PXPPaypalPaymentService(CardDepositAmount.Value, _paymentMethod));
				await _nav.PushModal(ViewKey.SightlineWebView, vm);
				CardDepositAmount.Initialize(null);

				try
				{
					using (var cts = new CancelOnCleanupTokenSource(this))
					{
						enrollFundResult = await vm.ExecuteEnrollFund(cts.Token);
					}
				}
				catch (InvalidOperationException)
				{
				}
				catch (OperationCanceledException)
				{
				}
				catch (ApiFaultException2 f)
				{
					if (f.Reason == ApiFaultReason.RgDepositLimitExceeded)
					{
						string msg = "Player Limit Exceeded";
						_strings.TryGetValue("Fault.Message.RgDepositLimitExceeded", out msg);
						_rgDepositAmountRule.Exception = f;
						_rgDepositAmountRule.ValidationMessage = msg;
						CardDepositAmount.Validate();
						ProceedPaymentCommand.RaiseCanExecuteChanged();
					}
					else if (f.Reason == ApiFaultReason.PXP_MTX_PayPal_NotAllowedOnBasicCard)
					{
						_rgDepositAmountRule.Exception = f;
						_rgDepositAmountRule.ValidationMessage = f.Message;
						CardDepositAmount.Validate();
						ProceedPaymentCommand.RaiseCanExecuteChanged();
					}
					else if (f.Reason == ApiFaultReason.NotAuthorized)
					{
						Messaging.Send(this, MessageType.NotAuthorized);
						await Task.WhenAll();
						_taskCompletionSource.SetCanceled();
					}
					else if (f.Reason == ApiFaultReason.InvalidPlayerSession)
					{
						Messaging.Send(this, MessageType.InvalidPlayerSession);
						await _interact.DisplayAlert("Invalid Session", "Your session has been logged out.", "OK");
						_taskCompletionSource.SetCanceled();
					}
					else
					{
						await _interact.DisplayAlert("Error", f.Message, "OK");
						_taskCompletionSource.SetCanceled();
					}
				}
				finally
				{
					_nav.PopModal();
				}

				if (enrollFundResult != null)
					AfterPaymentResult(enrollFundResult);
			}
			catch (Exception ex)
			{
				await _notify.HandleException(ex);
			}
			finally
			{
				RemoveBusy("Please wait...");
			}
		}

		/// <summary>
		/// Every non-null result is tracked whatever its status; tracking must run before
		/// depositamount is cleared because it parses that value.
		/// </summary>
		private void AfterPaymentResult(DepositResp enrollFundResult)
		{
			if (enrollFundResult != null)
			{
				DepositEventTracking();
				depositamount = string.Empty;
				_taskCompletionSource.SetResult(enrollFundResult);
			}
		}
	}

	/// <summary>
	/// PayNearMe variant with its own limit keys, web view and completion source; it reports no
	/// deposit tracking.
	/// </summary>
	public class VmPayNearMeDeposit : VmCardDeposit
	{
		PXPPaymentOptions _paymentMethod;

		readonly TaskCompletionSource<DepositResp> _taskCompletionSource = new TaskCompletionSource<DepositResp>();
		public VmPayNearMeDeposit(PXPPaymentOptions paymentMethod)
			: base(paymentMethod)
		{
			_paymentMethod = paymentMethod;
			PageInfoVisibility = false;
			LabelSpecificInfoVisibility = false;
		}
		internal Task<DepositResp> Execute()
		{
			return _taskCompletionSource.Task;
		}

		protected override void SettingMinMaxDepositLimits()
		{
			CurrencyCode = _settings.ConfigStore.GetValue("MobilePXPCard.CurrencyCode", "USD");
			MinDepositAmount = _settings.ConfigStore.GetValue("MobilePayNearMe.MinDeposit", 0);
			// Maximum defaults to 30 when unset.
			MaxDepositAmount = _settings.ConfigStore.GetValue("MobilePayNearMe.MaxDeposit", 30);
		}

		protected override async Task ProceedPaymentExecution()
		{
			AddBusy("Please wait...");

			try
			{
				DepositResp enrollFundResult = null;
				depositamount = CardDepositAmount.Value;
				VmPaymentWebView<DepositResp> vm = new VmPXPPayNearMeWebView(new PXPPayNearMePaymentService(CardDepositAmount.Value, _paymentMethod));
				await _nav.PushModal(ViewKey.SightlineWebView, vm);
				CardDepositAmount.Initialize(null);

				try
				{
					using (var cts = new CancelOnCleanupTokenSource(this))
					{
						enrollFundResult = await vm.ExecuteEnrollFund(cts.Token);
					}
				}
				catch (OperationCanceledException)
				{
				}
				catch (ApiFaultException2 f)
				{
					if (f.Reason == ApiFaultReason.RgDepositLimitExceeded)
					{
						string msg = "Player Limit Exceeded";
						_strings.TryGetValue("Fault.Message.RgDepositLimitExceeded", out msg);
						_rgDepositAmountRule.Exception = f;
						_rgDepositAmountRule.ValidationMessage = msg;
						CardDepositAmount.Validate();
						ProceedPaymentCommand.RaiseCanExecuteChanged();
					}
					else if (f.Reason == ApiFaultReason.PXP_MTX_PayPal_NotAllowedOnBasicCard)
					{
						_rgDepositAmountRule.Exception = f;
						_rgDepositAmountRule.ValidationMessage = f.Message;
						CardDepositAmount.Validate();
						ProceedPaymentCommand.RaiseCanExecuteChanged();
					}
					else if (f.Reason == ApiFaultReason.NotAuthorized)
					{
						Messaging.Send(this, MessageType.NotAuthorized);
						await Task.WhenAll();
						_taskCompletionSource.SetCanceled();
					}
					else if (f.Reason == ApiFaultReason.InvalidPlayerSession)
					{
						Messaging.Send(this, MessageType.InvalidPlayerSession);
						await _interact.DisplayAlert("Invalid Session", "Your session has been logged out.", "OK");
						_taskCompletionSource.SetCanceled();
					}
					else
					{
						await _interact.DisplayAlert("Error", f.Message, "OK");
						_taskCompletionSource.SetCanceled();
					}
				}
				finally
				{
					_nav.PopModal();
				}

				if (enrollFundResult != null)
					AfterPaymentResult(enrollFundResult);
			}
			catch (Exception ex)
			{
				await _notify.HandleException(ex);
			}
			finally
			{
				RemoveBusy("Please wait...");
			}
		}
		/// <summary>
		/// The caller's task completes only when ProcessorData is present; otherwise the amount is
		/// cleared and the task stays pending.
		/// </summary>
		private void AfterPaymentResult(DepositResp enrollFundResult)
		{
			if (enrollFundResult != null && enrollFundResult.ProcessorData != null)
			{
				depositamount = string.Empty;
				_taskCompletionSource.SetResult(enrollFundResult);
			}
			else
			{
				depositamount = string.Empty;
			}
		}
	}

	/// <summary>
	/// Check ignores the value and fails while Exception is set; the deposit flows set it on server
	/// rejections, and the amount-change handler clears it.
	/// </summary>
	public class RGLimitExceptionValidation : DecimalStringValidationRule
	{
		public ApiFaultException2 Exception { get; set; }

		public override bool Check(string value)
		{
			return Exception == null;
		}
	}
}
