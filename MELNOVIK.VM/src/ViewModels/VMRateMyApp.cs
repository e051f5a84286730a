/*
 * Drives the rate-the-app prompt: an OpenRateMyApp message shows the rating page, a thumbs-down
 * switches to a feedback page, and a thumbs-up, close or feedback submission ends the prompt. Each
 * of these outcomes is logged through the analytics service as Like, Cancel or Dislike (the
 * Dislike carries the feedback text). Each of these exits, like logging out, ends in
 * CloseRateScreen, which hides both pages and broadcasts CloseRateMyApp. The feedback length
 * limits are read from application resources on every opening, and the send command's availability
 * check also keeps the character counter current. Logging out closes the prompt without logging a
 * rating.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.AppServices;
using MELNOVIK.ServiceModel;
using MELNOVIK.ServiceModel.Analytics;
using MELNOVIK.Services;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

#nullable enable

namespace MELNOVIK.ViewModels
{
    public class VMRateMyApp : VmStgBase
    {
        protected readonly IApiServiceFactory SvcFactory;
        private readonly InteractionService _interact;
        private readonly VmNotification _notify;
        private bool _showHideRateMyPage;

        public bool ShowHideRateMyPage
        {
            get { return _showHideRateMyPage; }
            private set
            {
                _showHideRateMyPage = value;
                RaisePropertyChanged("ShowHideRateMyPage");
            }
        }

        private bool _showHideFeedbackPage;
        public bool ShowHideFeedbackPage
        {
            get { return _showHideFeedbackPage; }
            private set
            {
                _showHideFeedbackPage = value;
                RaisePropertyChanged("ShowHideFeedbackPage");
            }
        }

        string _feedback;
        public string Feedback
        {
            get { return _feedback; }
            // Raising CanExecuteChanged on every edit makes bound controls query
            // SendFeedbackCommandCanExecute again, which both refreshes CountDisplay and enables
            // or disables sending.
            set
            {
                if (_feedback == value) return;
                _feedback = value;
                RaisePropertyChanged("Feedback");
                SendFeedbackCommand.RaiseCanExecuteChanged();
            }
        }


        int _feedbackMaxLength;
        public int FeedbackMaxLength
        {
            get { return _feedbackMaxLength; }
            set
            {
                _feedbackMaxLength = value;
                RaisePropertyChanged("FeedbackMaxLength");
            }
        }

        int _feedbackMinLength;
        public int FeedbackMinLength
        {
            get { return _feedbackMinLength; }
            set
            {
                _feedbackMinLength = value;
                RaisePropertyChanged("FeedbackMinLength");
            }
        }

        string _countDisplay;
        public string CountDisplay
        {
            get { return _countDisplay; }
            set
            {
                _countDisplay = value;
                RaisePropertyChanged("CountDisplay");
            }
        }

        private readonly MELNOVIK.Platform.IPlatform platform;

        /// <summary>
        /// Services come from the default container, so they must be registered before this view
        /// model is built. The two subscriptions make this instance react to open and log-out
        /// messages.
        /// </summary>
        public VMRateMyApp()
        {
            platform = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<MELNOVIK.Platform.IPlatform>();
            SvcFactory = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<IApiServiceFactory>();
            _notify = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<VmNotification>();
            _interact = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<InteractionService>();
            Messaging.Subscribe(this, MessageType.OpenRateMyApp, OnOpenRateMyApp);
            Messaging.Subscribe(this, MessageType.LoggedOut, OnLoggedOut);
        }
        private void OnLoggedOut(object obj)
        {
            CloseRateScreen();
        }
        /// <summary>
        /// The limits are reread from resources on every opening. CountDisplay is set directly here
        /// because the Feedback setter raises nothing when the text is already empty.
        /// </summary>
        private void OnOpenRateMyApp(object sender)
        {
            ShowHideRateMyPage = true;
            ShowHideFeedbackPage = false;
            FeedbackMaxLength = StringToIntConverter(Application.Current.Resources["RateApp.FeedbackMaxlimit"].ToString());
            FeedbackMinLength = StringToIntConverter(Application.Current.Resources["RateApp.FeedbackMinlimit"].ToString());
            CountDisplay = "0/ " + FeedbackMaxLength.ToString();
            Feedback = string.Empty;
        }

        /// <summary>
        /// Returns 0 for null, empty or non-numeric text; "500" gives 500, but "500 chars" gives 0.
        /// A 0 minimum lets any non-blank feedback be sent.
        /// </summary>
        public int StringToIntConverter(string value)
        {
            int i = 0;
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }

            if (!int.TryParse(value, out i))
            {
                return 0;
            }
            else
            {
                return i;
            }

        }
        RelayCommand _closeCommand;
        public ICommand CloseCommand
        {
            get { return _closeCommand ?? (_closeCommand = new RelayCommand(CloseCommandExecute)); }
        }

        /// <summary>
        /// OnCloseRateMyApp is async void, so the Cancel rating is sent in the background and the
        /// screen closes without waiting for it.
        /// </summary>
        private void CloseCommandExecute()
        {
            DependencyService.Get<IKeyboardHelper>().HideKeyboard();
            OnCloseRateMyApp();
            CloseRateScreen();
        }
        public void CloseRateScreen()
        {
            ShowHideRateMyPage = false;
            ShowHideFeedbackPage = false;
            Messaging.Send(this, MessageType.CloseRateMyApp);
        }
        /// <summary>
        /// Async void: the caller does not wait; any failure is reported through the notification
        /// view model.
        /// </summary>
        protected async void OnCloseRateMyApp()
        {
            try
            {
                await SvcFactory.CreateAnalyticsService().PlayerAppRating(new PlayerAppRating()
                {
                    action = PlayerRatingAction.Cancel,
                });
            }
            catch (ApiFaultException2 e) when (e.Reason == Model.ApiFaultReason.NotAuthorized)
            {
                // A NotAuthorized fault is broadcast as a message so other listeners can react to
                // it, while any other failure goes to the notification view model.
                Messaging.Send(this, MessageType.NotAuthorized);
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
        }
        private RelayCommand _thumbsDownCommand;
        public RelayCommand ThumbsDownCommand
        {
            get
            {
                return _thumbsDownCommand ?? (_thumbsDownCommand = new RelayCommand(ThumbsDownCommandExecute));
            }
        }

        private void ThumbsDownCommandExecute()
        {
            ShowHideRateMyPage = false;
            ShowHideFeedbackPage = true;
        }

        private RelayCommand _thumbsUpCommand;
        public RelayCommand ThumbsUpCommand
        {
            get
            {
                return _thumbsUpCommand ?? (_thumbsUpCommand = new RelayCommand(async () => await ThumbsUpCommandExecute()));
            }
        }

        /// <summary>
        /// On iOS the rating prompt opens at once; elsewhere it opens only if the Play Store page
        /// for this app id answers with success. The Like is logged and the screen closed either
        /// way, and the Like call is not awaited.
        /// </summary>
        private async Task ThumbsUpCommandExecute()
        {
            if(Device.RuntimePlatform == "iOS")
            {
                DependencyService.Get<IAppRating>().RateApp();
            }

            else if (await CheckAppExitsInAppStore())
            {
                DependencyService.Get<IAppRating>().RateApp();
            }
            OnLikeRateMyApp();
            CloseRateScreen();
        }


        /// <summary>
        /// Sends a GET to the Play Store details page built from platform.AppId and treats any
        /// success status as the app being listed. A fresh client is created and disposed on every
        /// call.
        /// </summary>
        async Task<bool> CheckAppExitsInAppStore()
        {
            var url = "https://play.google.com/store/apps/details?id=" + platform.AppId;
            try
            {
                using (var request = new HttpRequestMessage(HttpMethod.Get, url))
                using (var httpClientHandler = new HttpClientHandler())
                using (var httpClient = new HttpClient(httpClientHandler))
                using (HttpResponseMessage response =
                    await httpClient.SendAsync(request, HttpCompletionOption.ResponseContentRead))
                {
                    return response.IsSuccessStatusCode;
                }
            }
            catch (Exception)
            {
                // A store that cannot be reached, or a request that fails or times out, counts as
                // not listing the app, so the like is still logged.
                return false;
            }
        }


        /// <summary>
        /// Handles failures the same way as OnCloseRateMyApp but records a Like. Because it is
        /// async void, the caller moves on before the call completes.
        /// </summary>
        protected async void OnLikeRateMyApp()
        {
            try
            {
                await SvcFactory.CreateAnalyticsService().PlayerAppRating(new PlayerAppRating()
                {
                    action = PlayerRatingAction.Like,
                });
            }
            catch (ApiFaultException2 e) when (e.Reason == Model.ApiFaultReason.NotAuthorized)
            {
                Messaging.Send(this, MessageType.NotAuthorized);
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
        }
        private RelayCommand _sendFeedbackCommand;
        public RelayCommand SendFeedbackCommand
        {
            get
            {
                return _sendFeedbackCommand ?? (_sendFeedbackCommand = new RelayCommand(SendFeedbackCommandExecute, SendFeedbackCommandCanExecute));
            }
        }

        /// <summary>
        /// Besides deciding whether sending is allowed, this rewrites CountDisplay as a side
        /// effect: 42 characters with a 500 limit shows "42 / 500". Sending needs non-blank text at
        /// least FeedbackMinLength long; FeedbackMaxLength is only displayed here.
        /// </summary>
        private bool SendFeedbackCommandCanExecute()
        {
            if(!string.IsNullOrEmpty(_feedback))
            {
                CountDisplay = Feedback.Length.ToString() + " / " + FeedbackMaxLength.ToString();
            }
            else
            {
                CountDisplay = "0/ " + FeedbackMaxLength.ToString();
            }
            return !string.IsNullOrEmpty(_feedback) && Feedback.Length >= FeedbackMinLength && !string.IsNullOrWhiteSpace(_feedback);
        }

        /// <summary>
        /// The busy message is pushed before the call and removed in finally, paired by the same
        /// string. The success alert shows only when the Dislike call succeeds, and the screen
        /// closes whatever the outcome.
        /// </summary>
        private async void SendFeedbackCommandExecute()
        {
            string busyMessage = "Sending...";
            AddBusy(busyMessage);
            try
            {
                await SvcFactory.CreateAnalyticsService().PlayerAppRating(new PlayerAppRating()
                {
                    action = PlayerRatingAction.Dislike,
                    comments = Feedback,
                });

                await _interact.DisplayAlert("", Application.Current.Resources["RateApp.FeedbackSuccessSubmit"].ToString(), "OK");
            }
            catch (ApiFaultException2 e) when (e.Reason == Model.ApiFaultReason.NotAuthorized)
            {
                Messaging.Send(this, MessageType.NotAuthorized);
            }
            catch (Exception ex)
            {
                await _notify.HandleException(ex);
            }
            finally
            {
                CloseRateScreen();
                RemoveBusy(busyMessage);
            }
        }
    }
}
