/*
 * Runs a one-time-passcode sign-in step. On construction it asks the player service to email a
 * code to the given address, then shows a status message and a once-per-second countdown. The six
 * Value properties hold the entered code, and SubmitCommand joins them and sends them with the
 * stored password to LoginWithOTP. A successful login completes the task that Execute hands to the
 * caller. MessageFraming turns a State into title, colors, icon, text and visibility, and the
 * shared _stopLoop flag decides whether timer ticks do anything: suspend sets it and stops the
 * timer, while resume subtracts the elapsed seconds and starts a new timer.
 */
using System;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;
using MELNOVIK;
using MELNOVIK.AppServices;
using MELNOVIK.Ioc;
using MELNOVIK.Model;
using MELNOVIK.Platform;
using MELNOVIK.Services;
using MELNOVIK.ServiceModel;
using MELNOVIK.VM;
using MELNOVIK.ViewModels;

namespace MELTEDOR.ViewModels
{
    /// <summary>
    /// Members used here but not declared in this class, such as IsBusy, AddBusy, RemoveBusy,
    /// RaisePropertyChanged and Messaging, come from outside it.
    /// </summary>
    public class VmMultiFactorAuth : VmStgBase
    #region fields

    {
        private readonly IPlatform _platform;
        private NavigationService2 _nav;
        private StringService _strings;
        private InteractionService _interact;
        private IApiServiceFactory _svcFactory;
        protected readonly VmNotification _notify;
        protected readonly SettingsService Settings;

        /// <summary>
        /// Address passed to the constructor; it is sent as the login user name and reused when a
        /// new code is requested.
        /// </summary>
        private string UserEmail;
        /// <summary>
        /// Set only after the service confirms that an email was sent. Until then it is null, and
        /// string concatenation adds nothing for it.
        /// </summary>
        private string MaskedEmailAddress;
        /// <summary>
        /// This is completed once: with a result on successful sign-in, or cancelled by
        /// CancelCommand. CancelCommand uses TrySetCanceled, so a cancel after the task has
        /// completed has no effect.
        /// </summary>
        private readonly TaskCompletionSource<LoginDialogResult> _modalCompletionSource = new TaskCompletionSource<LoginDialogResult>();
        /// <summary>
        /// Counts code requests, starting at 1 for the first send. A resend is allowed while the
        /// count is at most TwoFARequestAttemptsLimit, and each resend increments it. With a limit
        /// of 2, presses at counts 1 and 2 resend and bring it to 3, so the third press shows
        /// TooManyAttempts.
        /// </summary>
        private int TwoFARequestAttemptsLimitCount = 1;
        private Color _messageColor;
        /// <summary>
        /// Only the locked, too-many-attempts and something-went-wrong states change the
        /// background. Other states keep whatever was last set.
        /// </summary>
        private Color _messageBgColor = Color.FromHex("#F0F2FE");
        private string _message;

        private ImageSource _messageIcon;
        /// <summary>
        /// Each Value field holds one box of the code. SubmitCommandCanExecute needs all six to be
        /// non-empty.
        /// </summary>
        private string _value1;
        private string _value2;
        private string _value3;
        private string _value4;
        private string _value5;
        private string _value6;

        private string _minutes;
        private string _seconds;
        private Color _timerTextColor;
        private bool _isVisibleTimer;
        /// <summary>
        /// Seconds left for the current code. It starts at Settings.TimeLapseForTwoFA, is
        /// decremented by timer ticks, and is reduced on resume by the time the app was away.
        /// </summary>
        private double _OTPTimeLapseForTwoFA;

        private RelayCommand _cancelCommand;
        private RelayCommand<View> _submitCommand;
        private RelayCommand _requestOTPCommand;
        private RelayCommand _noLongerEmailAddressCommand;
        private RelayCommand _contactUsCommand;
        /// <summary>
        /// Separates the first send, which shows the Init message, from a resend, which shows
        /// Success and resets the countdown.
        /// </summary>
        private bool IsResendingOTP;
        /// <summary>
        /// When true, timer ticks do nothing but the timer keeps running. It is set on success,
        /// lock, too many attempts, Help, a failed send and suspend. It is cleared by a resend,
        /// resume and an unexpected send exception.
        /// </summary>
        private bool _stopLoop;
        private string _title = "Multi - Factor Authentication";
        private bool _isVisibleMessage = true;
        private bool _isVisisbleSubmitCancelButtons = true;
        #endregion

        #region data properties
        /// <summary>
        /// Every data property below raises a change notification only when the new value differs,
        /// so assigning the same value causes no UI update.
        /// </summary>
        public Color MessageColor
        {
            get => _messageColor;
            set
            {
                if (_messageColor != value)
                {
                    _messageColor = value;
                    RaisePropertyChanged(nameof(MessageColor));
                }
            }
        }

        public Color MessageBgColor
        {
            get => _messageBgColor;
            set
            {
                if (_messageBgColor != value)
                {
                    _messageBgColor = value;
                    RaisePropertyChanged(nameof(MessageBgColor));
                }
            }
        }

        public string Message
        {
            get => _message;
            set
            {
                if (_message != value)
                {
                    _message = value;
                    RaisePropertyChanged(nameof(Message));
                }
            }
        }

        public ImageSource MessageIcon
        {
            get => _messageIcon;
            set
            {
                if (_messageIcon != value)
                {
                    _messageIcon = value;
                    RaisePropertyChanged(nameof(MessageIcon));
                }
            }
        }

        public string Value1
        {
            get => _value1;
            set
            {
                if (_value1 != value)
                {
                    _value1 = value;
                    RaisePropertyChanged(nameof(Value1));
                }
            }
        }

        public string Value2
        {
            get => _value2;
            set
            {
                if (_value2 != value)
                {
                    _value2 = value;
                    RaisePropertyChanged(nameof(Value2));
                }
            }
        }

        public string Value3
        {
            get => _value3;
            set
            {
                if (_value3 != value)
                {
                    _value3 = value;
                    RaisePropertyChanged(nameof(Value3));
                }
            }
        }

        public string Value4
        {
            get => _value4;
            set
            {
                if (_value4 != value)
                {
                    _value4 = value;
                    RaisePropertyChanged(nameof(Value4));
                }
            }
        }

        public string Value5
        {
            get => _value5;
            set
            {
                if (_value5 != value)
                {
                    _value5 = value;
                    RaisePropertyChanged(nameof(Value5));
                }
            }
        }

        public string Value6
        {
            get => _value6;
            set
            {
                if (_value6 != value)
                {
                    _value6 = value;
                    RaisePropertyChanged(nameof(Value6));
                }
            }
        }

        public string Minutes
        {
            get => _minutes;
            set
            {
                if (_minutes != value)
                {
                    _minutes = value;
                    RaisePropertyChanged(nameof(Minutes));
                }
            }
        }

        public string Seconds
        {
            get => _seconds;
            set
            {
                if (_seconds != value)
                {
                    _seconds = value;
                    RaisePropertyChanged(nameof(Seconds));
                }
            }
        }

        public string Title
        {
            get => _title;
            set
            {
                if (_title != value)
                {
                    _title = value;
                    RaisePropertyChanged(nameof(Title));
                }
            }
        }

        public Color TimerTextColor
        {
            get => _timerTextColor;
            set
            {
                if (_timerTextColor != value)
                {
                    _timerTextColor = value;
                    RaisePropertyChanged(nameof(TimerTextColor));
                }
            }
        }

        public bool IsVisibleTimer
        {
            get => this._isVisibleTimer;
            set
            {
                if (_isVisibleTimer != value)
                {
                    _isVisibleTimer = value;
                    RaisePropertyChanged(nameof(IsVisibleTimer));
                }
            }
        }

        public bool IsVisibleMessage
        {
            get => this._isVisibleMessage;
            set
            {
                if (_isVisibleMessage != value)
                {
                    _isVisibleMessage = value;
                    RaisePropertyChanged(nameof(IsVisibleMessage));
                }
            }
        }

        public bool IsVisisbleSubmitCancelButtons
        {
            get => this._isVisisbleSubmitCancelButtons;
            set
            {
                if (_isVisisbleSubmitCancelButtons != value)
                {
                    _isVisisbleSubmitCancelButtons = value;
                    RaisePropertyChanged(nameof(IsVisisbleSubmitCancelButtons));
                }
            }
        }

        public double OTPTimeLapseForTwoFA
        {
            get => this._OTPTimeLapseForTwoFA;

            set
            {
                if (_OTPTimeLapseForTwoFA != value)
                {
                    _OTPTimeLapseForTwoFA = value;
                    RaisePropertyChanged(nameof(OTPTimeLapseForTwoFA));
                }
            }
        }

        /// <summary>
        /// These three read through to SettingsService on each access, so changed settings take
        /// effect without rebuilding this view model.
        /// </summary>
        public int TimeLapseForTwoFA => Settings.TimeLapseForTwoFA;

        public int TwoFARequestAttemptsLimit => Settings.TwoFARequestAttemptsLimit;

        public int MultiFactorUnLockAccountMinutes => Settings.MultiFactorUnLockAccountMinutes;
        #endregion

        #region commands

        /// <summary>
        /// Each command is created on its first get and then reused, so bindings always see the
        /// same instance.
        /// </summary>
        public RelayCommand CancelCommand
        {
            get
            {
                return this._cancelCommand ?? (this._cancelCommand = new RelayCommand(
                    this.CancelCommandExecute, this.CancelCommandCanExecute));
            }
        }

        public RelayCommand<View> SubmitCommand
        {
            get
            {
                return this._submitCommand ?? (this._submitCommand = new RelayCommand<View>(
                    this.SubmitCommandExecute, this.SubmitCommandCanExecute));
            }
        }

        /// <summary>
        /// Submit is enabled only when all six code boxes are filled and the view model is not
        /// busy.
        /// </summary>
        private bool SubmitCommandCanExecute(View obj)
        {
            return !string.IsNullOrEmpty(Value1) && !string.IsNullOrEmpty(Value2) && !string.IsNullOrEmpty(Value3) && !string.IsNullOrEmpty(Value4) && !string.IsNullOrEmpty(Value5) && !string.IsNullOrEmpty(Value6) && !IsBusy;
        }

        /// <summary>
        /// Submits the code. Because the method is async void, failures are not thrown: the
        /// ContinueWith turns a faulted or cancelled login task into null, and null is handled as
        /// an Error.
        /// </summary>
        private async void SubmitCommandExecute(View view)
        {
            string _enteredOtp = string.Empty, _enteredUserName = string.Empty, _enteredPassword = string.Empty;
            // Joins the boxes in order; for example "1","2","3","4","5","6" becomes "123456".
            _enteredOtp = Value1 + Value2 + Value3 + Value4 + Value5 + Value6;
            _enteredUserName = UserEmail;
            // The password is read from SettingsService rather than passed into this view model.
            _enteredPassword = Settings.UserPassWord;
            var res = await _svcFactory.CreateMobilePlayerService().LoginWithOTP(_enteredUserName, _enteredPassword, _enteredOtp,true).ContinueWith(t => t.Status == TaskStatus.RanToCompletion ? t.Result : null);
            // A null result also reaches the final else below, so the Error framing runs a second
            // time with the same outcome.
            if (res == null)
            {
                MessageFraming(State.Error);
            }
            // On success, ticks stop, the player id is stored and the dialog task gets a result
            // carrying IsFTU and UserId. TrySetResult leaves an already-completed task unchanged.
            if (res?.Success == true)
            {
                LoadingCheck.IsLoading = false;
                _stopLoop = true;
                //To Clear Cookies
                _platform.ClearCookies(Settings.MultiFactorAuthIdentityUrl, "login, totp");
                Settings.PlayerId = res.UserId.ToString();
                _modalCompletionSource.TrySetResult(new LoginDialogResult(res.IsFTU, res.UserId));
                return;
            }

            if (res?.Success != true)
            {
                // The service's UserMsg is compared as an exact string.
                // OUT_OF_BAND_VERIFICATION_FAILED and any unknown message both end in the Error
                // framing.
                if (res?.UserMsg == "OUT_OF_BAND_VERIFICATION_FAILED")
                {
                    MessageFraming(State.Error);
                }
                else if (res?.UserMsg == "ACCOUNT_LOCKED")
                {
                    // A lock stops the countdown and stores both a local lock flag and the lock
                    // time in UTC in settings.
                    _stopLoop = true;
                    MessageFraming(State.AccountLockedMsg);
                    Settings.IsLocalAccountLockTrue = true;
                    Settings.MFAAccountLockedTime = DateTime.UtcNow;
                }
                else
                {
                    MessageFraming(State.Error);
                }
            }
        }

        public RelayCommand RequestOTPCommand
        {
            get
            {
                return this._requestOTPCommand ?? (this._requestOTPCommand = new RelayCommand(
                    this.RequestOTPCommandExecute, this.RequestOTPCommandCanExecute));
            }
        }

        public RelayCommand NoLongerEmailAddressCommand
        {
            get
            {
                return this._noLongerEmailAddressCommand ?? (this._noLongerEmailAddressCommand = new RelayCommand(
                    this.NoLongerEmailAddressCommandExecute, this.NoLongerEmailAddressCommandCanExecute));
            }
        }

        public RelayCommand ContactUsCommand
        {
            get
            {
                return this._contactUsCommand ?? (this._contactUsCommand = new RelayCommand(
                    this.ContactUsCommandExecute, this.ContactUsCommandCanExecute));
            }
        }

        #endregion
        /// <summary>
        /// Resolves services from SimpleIoc and starts the countdown at the configured length.
        /// SendEmailToUser is async void, so the constructor returns before the email outcome is
        /// known. It also subscribes to the app suspend (bool payload) and resume (int payload)
        /// messages.
        /// </summary>
        public VmMultiFactorAuth(string emailid)
        {
            _platform = SimpleIoc.Default.GetInstance<IPlatform>();
            _nav = SimpleIoc.Default.GetInstance<NavigationService2>();
            _strings = SimpleIoc.Default.GetInstance<StringService>();
            _interact = SimpleIoc.Default.GetInstance<InteractionService>();
            _svcFactory = SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _notify = SimpleIoc.Default.GetInstance<VmNotification>();
            Settings = SimpleIoc.Default.GetInstance<SettingsService>();
            OTPTimeLapseForTwoFA = TimeLapseForTwoFA;
            UserEmail = emailid;
            SendEmailToUser(emailid);
            Messaging.Subscribe<bool>(this, MessageType.AppSuspendEvent, OnAppSuspend);
            Messaging.Subscribe<int>(this, MessageType.AppResumeEvent, OnAppResume);
        }

        /// <summary>
        /// Cancel is disabled while the view model is busy.
        /// </summary>
        private bool CancelCommandCanExecute()
        {
            return !IsBusy;
        }

        /// <summary>
        /// Unsubscribes from both app messages, then cancels the dialog task, so a caller awaiting
        /// Execute gets a TaskCanceledException. If the task already holds a login result,
        /// TrySetCanceled leaves it unchanged.
        /// </summary>
        private void CancelCommandExecute()
        {
            Messaging.Unsubscribe<bool>(this, MessageType.AppSuspendEvent);
            Messaging.Unsubscribe<int>(this, MessageType.AppResumeEvent);
            _modalCompletionSource.TrySetCanceled();
        }

        /// <summary>
        /// LoadingCheck.IsLoading acts as a guard against repeated presses. It is set here and
        /// cleared by MessageFraming, or by the exception path in SendEmailToUser, once the send
        /// finishes.
        /// </summary>
        private void RequestOTPCommandExecute()
        {
            if (LoadingCheck.IsLoading)
            {
                return;
            }
            LoadingCheck.IsLoading = true;
            // Under the limit, ticks are paused and the email is sent again; SendEmailToUser
            // re-enables ticks if the resend succeeds.
            if (TwoFARequestAttemptsLimitCount <= TwoFARequestAttemptsLimit)
            {
                //To stop multi timer calls
                _stopLoop = true;
                TwoFARequestAttemptsLimitCount += 1;
                IsResendingOTP = true;
                SendEmailToUser(UserEmail);
            }
            else
            {
                // Over the limit, no request is made and the too-many-attempts message hides the
                // submit and cancel buttons.
                IsResendingOTP = false;
                //To stop multi timer calls
                _stopLoop = true;
                MessageFraming(State.TooManyAttempts);
            }
        }

        private bool RequestOTPCommandCanExecute()
        {
            return true;
        }

        private bool ContactUsCommandCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Opens the contact page as a modal web view and waits for its workflow to finish. The
        /// inner finally pops the modal even if the workflow throws. The outer finally removes the
        /// busy marker in every case, including cancellation.
        /// </summary>
        private async void ContactUsCommandExecute()
        {
            AddBusy("Navigating");

            try
            {
                VmMeltedorMainWebDetailWorkflow vmWorkflow = new VmMeltedorMainWebDetailWorkflow("Contact Us", _strings["MultiFactorAuth.ContactUsUrl"].ToString());
                await _nav.PushModal(ViewKey.WebDetail, vmWorkflow);
                try
                {
                    await vmWorkflow.Execute();
                }
                finally
                {
                    _nav.PopModal();
                }
            }
            catch (TaskCanceledException)
            {
                // User cancelled out of workflow - these exceptions are expected
            }
            finally
            {
                RemoveBusy("Navigating");
            }
        }

        /// <summary>
        /// Hides the soft keyboard each time the command's availability is checked, and always
        /// allows execution.
        /// </summary>
        private bool NoLongerEmailAddressCommandCanExecute()
        {
            var keyboardHelper = MELNOVIK.Ioc.SimpleIoc.Default.GetInstance<IKeyboardHelper>();
            keyboardHelper.HideKeyboard();
            return true;
        }

        /// <summary>
        /// Pauses ticks and switches to the Help state, which retitles the page and hides the
        /// submit and cancel buttons.
        /// </summary>
        private void NoLongerEmailAddressCommandExecute()
        {
            //To stop multi timer calls
            _stopLoop = true;
            MessageFraming(State.NoLongerMyEmail);
        }

        /// <summary>
        /// Sends a code to the address and frames the outcome. If the service returns true, it
        /// shows Init on the first send or Success on a resend. If it returns false, it shows
        /// SomethingWentWrong. The two listed API faults show the lock message, and any other
        /// exception shows an alert, clears the loading flag and re-enables ticks.
        /// </summary>
        private async void SendEmailToUser(string emailid)
        {
            try
            {
                if (await _svcFactory.CreateMobilePlayerService().SendLoginOTPToEmail(emailid) == true)
                {
                    MaskedEmailAddress = EmailMasker.MaskEmail(emailid);
                    if (!IsResendingOTP)
                    {
                        MessageFraming(State.Init);
                        return;
                    }
                    else
                    {
                        // On a resend the countdown is reset to the full length. A new timer is
                        // started only when the count had reached 0, because the tick at 0 stops
                        // the previous timer. Otherwise the timer created earlier picks up the
                        // reset value.
                        _stopLoop = false;
                        if (OTPTimeLapseForTwoFA <= 0)
                        {
                            OTPTimeLapseForTwoFA = this.TimeLapseForTwoFA;
                            ShowingTimer();
                        }
                        else
                        {
                            OTPTimeLapseForTwoFA = this.TimeLapseForTwoFA;
                        }
                        MessageFraming(State.Success);
                    }
                }
                else
                {
                    this._stopLoop = true;
                    MessageFraming(State.SomethingWentWrong);
                }
            }
            catch (ApiFaultException2 ex) when (ex.Reason == ApiFaultReason.ACCOUNT_BLOCKED_FOR_MULTIFACTOR_AUTH || ex.Reason == ApiFaultReason.GENERATE_OTP_REQUEST_COUNT_EXCEED_FOR_IP)
            {
                _stopLoop = true;
                MessageFraming(State.AccountLockedMsg);
            }
            catch (Exception ex)
            {
                LoadingCheck.IsLoading = false;
                _stopLoop = false;
                await _interact.DisplayAlert("Multi-factor authentication failed", ex.Message, "OK");
            }
        }

        /// <summary>
        /// Applies one screen state. It resets the title first because the Help state changes it.
        /// It always clears LoadingCheck.IsLoading at the end, which ends the request guard
        /// whatever the state.
        /// </summary>
        private void MessageFraming(State state)
        {
            Title = "Multi-Factor Authentication";
            if (state == State.Init)
            {
                MessageColor = Color.FromHex("#5071F1");
                // The Init state also starts the countdown timer for the first code.
                Message = _strings["MultiFactorAuth.NewDeviceText"].ToString() + " " + MaskedEmailAddress;
                MessageIcon = ImageSource.FromFile("infocolor.png");
                IsVisibleMessage = true;
                IsVisibleTimer = true;
                ShowingTimer();
            }
            else if (state == State.Error)
            {
                MessageColor = Color.FromHex("#5071F1");
                Message = " to " + MaskedEmailAddress;
                // The Error state hides the message area and keeps the informational color and
                // icon.
                IsVisibleMessage = false;
                MessageIcon = ImageSource.FromFile("infocolor.png");
            }
            else if (state == State.Success)
            {
                IsVisibleMessage = true;
                IsVisibleTimer = true;
                MessageColor = Color.FromHex("#68B22C");
                Message = _strings["MultiFactorAuth.SuccessText"].ToString() + " " + MaskedEmailAddress;
                MessageIcon = ImageSource.FromFile("circlecheck.png");
            }
            else if (state == State.NoLongerMyEmail)
            {
                Title = "Help";
                MessageColor = Color.FromHex("#5071F1");
                IsVisibleMessage = true;
                IsVisisbleSubmitCancelButtons = false;
                Message = _strings["MultiFactorAuth.NoLongerMyEmail"].ToString();
                MessageIcon = ImageSource.FromFile("infocolor.png");
            }
            else if (state == State.AccountLocked || state == State.AccountLockedMsg || state == State.TooManyAttempts)
            {
                MessageColor = Color.FromHex("#EC2524");
                MessageBgColor = Color.FromHex("#FDEFEE");
                IsVisibleMessage = true;
                IsVisisbleSubmitCancelButtons = false;
                MessageIcon = ImageSource.FromFile("circle_alert.png");
                if (state == State.TooManyAttempts)
                {
                    Message = _strings["MultiFactorAuth.TooManyAttempts"].ToString();
                }
                else
                {
                    // Fills the localized lock text's format placeholders with
                    // MultiFactorUnLockAccountMinutes from settings.
                    Message = string.Format(_strings["MultiFactorAuth.AccountLockedMsg"], MultiFactorUnLockAccountMinutes);
                }
            }
            else if (state == State.SomethingWentWrong)
            {
                MessageColor = Color.FromHex("#EC2524");
                MessageBgColor = Color.FromHex("#FDEFEE");
                IsVisibleMessage = true;
                IsVisisbleSubmitCancelButtons = false;
                MessageIcon = ImageSource.FromFile("circle_alert.png");
                Message = _strings["MultiFactorAuth.SomethingWentWrong"].ToString();
            }
            LoadingCheck.IsLoading = false;
        }

        /// <summary>
        /// Holds the most recently created timer; Stop in the tick handler and in OnAppSuspend act
        /// on this instance.
        /// </summary>
        private IDispatcherTimer timer;

        /// <summary>
        /// Creates a one-second dispatcher timer whose tick is posted to the main thread. When
        /// ticks are enabled, it shows the current count and then picks a band: 150 or more gives
        /// black text, 15 to 149 applies the Error framing, 1 to 14 gives red text, and 0 stops the
        /// timer. For example, a start of 180 shows "180 s" and then counts down to 179.
        /// </summary>
        private void ShowingTimer()
        {
            timer = Application.Current.Dispatcher.CreateTimer();
            timer.Interval = TimeSpan.FromSeconds(1);
            timer.Tick += (s, e) => MainThread.BeginInvokeOnMainThread(() =>
            {
                if (!_stopLoop)
                {
                    Seconds = Convert.ToString(OTPTimeLapseForTwoFA) + " s";
                    // The count stays a whole number because it starts from int settings or an int
                    // resume value and changes by 1, so comparing with exactly 0 matches.
                    if (OTPTimeLapseForTwoFA == 0)
                    {
                        timer?.Stop();

                    }
                    else if (OTPTimeLapseForTwoFA < 15)
                    {
                        TimerTextColor = Colors.Red;
                        OTPTimeLapseForTwoFA--;
                    }
                    else if (OTPTimeLapseForTwoFA < 150)
                    {
                        MessageFraming(State.Error);
                        OTPTimeLapseForTwoFA--;
                    }
                    else
                    {
                        TimerTextColor = Colors.Black;
                        OTPTimeLapseForTwoFA--;
                    }
                }
            });
            timer?.Start();
        }

        /// <summary>
        /// Treats arg2 as seconds spent away and subtracts it from the remaining count, clamping at
        /// 0. For example, 120 left after 45 seconds away gives 75, while 200 seconds away gives 0
        /// with red text. It then re-enables ticks and starts a new timer if requests are still
        /// within the limit; at 0 that timer's first tick shows "0 s" and stops it.
        /// </summary>
        private void OnAppResume(object arg1, int arg2)
        {
            int timelaps = Convert.ToInt32(this.OTPTimeLapseForTwoFA - arg2);
            if (timelaps <= 0)
            {
                this.OTPTimeLapseForTwoFA = 0;
                TimerTextColor = Colors.Red;
            }
            else
            {
                this.OTPTimeLapseForTwoFA = timelaps;
            }
            //To stop multi timer calls
            _stopLoop = false;
            //Call Timer when app opens from back 
            if (this.OTPTimeLapseForTwoFA >= 0 && TwoFARequestAttemptsLimitCount <= TwoFARequestAttemptsLimit)
            {
                ShowingTimer();
            }
        }

        /// <summary>
        /// Stops the current timer and blocks ticks so the countdown does not run while the app is
        /// in the background; OnAppResume accounts for the time away.
        /// </summary>
        private void OnAppSuspend(object arg1, bool arg2)
        {
            //To stop multi timer calls
            if (timer != null)
            {
                timer?.Stop();
            }
            _stopLoop = true;
        }
        /// <summary>
        /// Returns the same task on every call. It completes with a LoginDialogResult on a
        /// successful login or is cancelled by CancelCommand.
        /// </summary>
        internal Task<MELNOVIK.ViewModels.LoginDialogResult> Execute()
        {
            return this._modalCompletionSource.Task;
        }

        /// <summary>
        /// Screen states chosen by MessageFraming; AccountLocked and AccountLockedMsg share one
        /// branch and show the same lock text.
        /// </summary>
        private enum State
        {
            Init = 0,
            Error = 1,
            Success = 2,
            NoLongerMyEmail = 3,
            AccountLockedMsg = 4,
            AccountLocked = 5,
            TooManyAttempts = 6,
            SomethingWentWrong = 7,
        }
    }
}
