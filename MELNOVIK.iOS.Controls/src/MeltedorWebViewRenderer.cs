/*
 * Renders MeltedorWebView as a WKWebView that page JavaScript can message. On the first element
 * change it builds a user content controller. The controller injects a window.messageToNative
 * helper when each document ends and registers this renderer as the handler for a fixed list of
 * message names. Every message lands in DidReceiveScriptMessage, which passes its body as a string
 * to NavigateRequested. A nested navigation delegate allows every request and response and reports
 * failed provisional loads to the element. Other members copy cookies into the web view and then
 * reload it, raise login and logout events on the element, and store a position checked from
 * device location.
 */
using System;
using UIKit;
using WebKit;
using MELNOVIK.Controls;
using MELNOVIK.iOS.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Foundation;
using CoreGraphics;
using MELNOVIK.Utils;
using MELNOVIK.Services;
using MELNOVIK.ViewModels;
using MELNOVIK.iOS;
using MELNOVIK.Platform;
using MELNOVIK.Geoloc;
using CoreAnimation;
using CoreMedia;
using AVFoundation;
using MELNOVIK.Models;
using MELNOVIK.Indigo.Models.SPORTS;
using GalaSoft.MvvmLight.Messaging;
using Newtonsoft.Json.Linq;
using System.Linq;

[assembly: ExportRenderer(typeof(MeltedorWebView), typeof(MeltedorWebViewRenderer))]
namespace MELNOVIK.iOS.Controls
{
    public class MeltedorWebViewRenderer : ViewRenderer<MeltedorWebView, WKWebView>, IWKScriptMessageHandler
    {
        /// <summary>
        /// The current element, kept in step with Element by OnElementChanged. Its Uri is read when
        /// the page is reloaded after cookies are copied.
        /// </summary>
        MeltedorWebView _webView;
        public string WalletGobackValue = string.Empty;
        /// <summary>
        /// Defines window.messageToNative, which forwards its argument to the invokeAction handler.
        /// invokeAction must stay registered for calls made through this helper to arrive.
        /// </summary>
        const string JavaScriptFunction = "(window.messageToNative = function(message){ window.webkit.messageHandlers.invokeAction.postMessage(message); })";
        /// <summary>
        /// Kept so that Dispose unregisters the handlers from the same controller that registered
        /// them.
        /// </summary>
        WKUserContentController userController;

        protected readonly SettingsService Settings;

        public MeltedorWebViewRenderer()
        {
            // Resolved from the MvvmLight SimpleIoc container at construction, so SettingsService
            // must be registered before the first MeltedorWebView is rendered.
            Settings = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<SettingsService>();
        }

        protected override void OnElementChanged(ElementChangedEventArgs<MeltedorWebView> e)
        {
            // The native view is built once. Later element changes reuse it and only move the
            // PropertyChanged subscription.
            if (Control == null)
            {
                using (WKWebViewConfiguration config = new WKWebViewConfiguration())
                {
                    userController = new WKUserContentController();
                    // AtDocumentEnd with the main-frame-only flag false injects the helper into
                    // every frame once its document has loaded.
                    var script = new WKUserScript(new NSString(JavaScriptFunction), WKUserScriptInjectionTime.AtDocumentEnd, false);
                    userController.AddUserScript(script);

                    // Each name becomes window.webkit.messageHandlers.<name>, and a page can post
                    // only to names listed here. Adding a name twice raises a native exception.
                    // The controller holds this renderer for each name until Dispose removes it,
                    // so the list in Dispose must match this one.
                    userController.AddScriptMessageHandler(this, "native003");
                    userController.AddScriptMessageHandler(this, "native005");
                    
                    userController.AddScriptMessageHandler(this, "native505");
                    userController.AddScriptMessageHandler(this, "native363");

                    userController.AddScriptMessageHandler(this, "native501");
                    userController.AddScriptMessageHandler(this, "native502");
                    userController.AddScriptMessageHandler(this, "native467");
                    userController.AddScriptMessageHandler(this, "native469");


                    userController.AddScriptMessageHandler(this, "native401");
                    userController.AddScriptMessageHandler(this, "native166");
                    userController.AddScriptMessageHandler(this, "native201");
                    userController.AddScriptMessageHandler(this, "native205");
                    userController.AddScriptMessageHandler(this, "native202");
                    userController.AddScriptMessageHandler(this, "native203");
                    userController.AddScriptMessageHandler(this, "native770");
                    userController.AddScriptMessageHandler(this, "native001");
                    userController.AddScriptMessageHandler(this, "native002");
                    userController.AddScriptMessageHandler(this, "native004");
                    userController.AddScriptMessageHandler(this, "native006");
                    userController.AddScriptMessageHandler(this, "native0142");
                    userController.AddScriptMessageHandler(this, "native0146");
                    userController.AddScriptMessageHandler(this, "native0121");
                    userController.AddScriptMessageHandler(this, "native0147");
                    userController.AddScriptMessageHandler(this, "native0148");
                    userController.AddScriptMessageHandler(this, "native0200");
                    userController.AddScriptMessageHandler(this, "native9994");
                    userController.AddScriptMessageHandler(this, "native9995");
                    userController.AddScriptMessageHandler(this, "native9996");
                    userController.AddScriptMessageHandler(this, "native9999");
                    userController.AddScriptMessageHandler(this, "native~1");
                    userController.AddScriptMessageHandler(this, "native~2");
                    userController.AddScriptMessageHandler(this, "native~3");
                    userController.AddScriptMessageHandler(this, "invokeAction");

                    // Must be assigned before the WKWebView is created, because WebKit copies the
                    // configuration when the view initializes.
                    config.UserContentController = userController;

                    WKWebView webView = new WKWebView(Bounds, config);
                    
                    // The delegate keeps a reference to this renderer so it can reach the
                    // element's NavigationEvent and SendNavigated.
                    webView.NavigationDelegate = new HybridWKWebViewDelegate(this);
                    SetNativeControl(webView);
                }
            }

            // Unsubscribing lets a replaced element no longer trigger Source handling on this
            // renderer.
            if (e.OldElement != null)
            {                
                e.OldElement.PropertyChanged -= _webView_PropertyChanged;
            }

            if (e.NewElement != null)
            {
                e.NewElement.PropertyChanged += _webView_PropertyChanged;
                _webView = Element as MeltedorWebView;
            }

        }

        /// <summary>
        /// Removes every name registered in OnElementChanged, which releases the controller's
        /// references to this renderer. The names are written out again here and must match
        /// exactly.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && userController != null)
            {
                foreach (var name in new[] { "native003", "native005", "native505", "native363", "native501", "native502", "native467", "native469", "native401", "native166", "native201", "native205", "native202", "native203", "native770", "native001", "native002", "native004", "native006", "native0142", "native0146", "native0121", "native0147", "native0148", "native0200", "native9994", "native9995", "native9996", "native9999", "native~1", "native~2", "native~3", "invokeAction" })
                    userController.RemoveScriptMessageHandler(name);
            }
            base.Dispose(disposing);
        }

        #region web view
        void _webView_FindJalteRia(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies each shared-storage cookie whose domain contains svc.sportsbook.example into the
        /// web view's own cookie store. It then reloads the element's Uri.
        /// </summary>
        void _webView_PayPlusScreenAppear(object sender, EventArgs e)
        {
            try
            {
                //动态设置web页cookies
                var cookieStorage = NSHttpCookieStorage.SharedStorage;
                foreach (NSHttpCookie obj in cookieStorage.Cookies)
                {
                    System.Console.WriteLine("cookie: " + obj.Name);
                    if (obj.Domain.Contains("svc.sportsbook.example"))
                    {
                        // The cookie is rebuilt from name, domain, path and value, with version 1
                        // and a fixed maximum age added. Other attributes of obj, such as Secure
                        // or an expiry date, are not carried over.
                        NSDictionary tmpdic = new NSDictionary(NSHttpCookie.KeyName, obj.Name, NSHttpCookie.KeyDomain, obj.Domain, NSHttpCookie.KeyPath, obj.Path, NSHttpCookie.KeyVersion, "1", NSHttpCookie.KeyMaximumAge, "604800", NSHttpCookie.KeyValue, obj.Value);
                        NSHttpCookie.CookiesWithResponseHeaderFields(tmpdic, NSUrl.FromString(obj.Domain));
                        Control.Configuration.WebsiteDataStore.HttpCookieStore.SetCookie(new NSHttpCookie(tmpdic), null);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // Outside the try, so the reload happens whether or not the cookie copy failed.
            // _webView and its Uri must both be set.
            Control.LoadRequest(new NSUrlRequest(new NSUrl(_webView.Uri.AbsoluteUri)));
        }

        void _webView_SuccessWithDrawal(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Raises NavigateRequested on the element only when native components are enabled and
        /// IKeyboardHelper reports that no keyboard is showing.
        /// </summary>
        void _webView_RegisterClicked(object sender, string e)
        {
            if (this.Element.EnableNativeComponent)
            {
                Console.WriteLine($"RegisterClicked :{e}");
                if (!Xamarin.Forms.DependencyService.Get<IKeyboardHelper>().IsKeyboardShowing)
                {
                    this.Element.IdWebViewEvent(new IdWebViewEventArgs
                    {
                        EventName = "NavigateRequested",
                    });
                }
            }
        }

        /// <summary>
        /// Resets the native frame to the renderer's Frame, then raises LoggedOut. A reason of
        /// exactly "Token Request Failure" is passed as TokenRequestFailure; any other reason is
        /// passed as an empty string.
        /// </summary>
        void _webView_LoggedOut(object sender, MeltedorLogoutEventArgs e)
        {
            GetServiceAddresses();
            if (this.Element.EnableNativeComponent)
            {
                Control.Frame = this.Frame;
                this.Element.IdWebViewEvent(new IdWebViewEventArgs
                {
                    EventName = "LoggedOut",
                    EventArgs = e.LoggedOutReason == "Token Request Failure" ? "TokenRequestFailure" : string.Empty
                });
            }
        }

        /// <summary>
        /// Works like the logout handler, but the string argument is passed through unchanged as
        /// EventArgs.
        /// </summary>
        void _webView_LoggedIn(object sender, string e)
        {
            GetServiceAddresses();
            if (this.Element.EnableNativeComponent)
            {
                Control.Frame = this.Frame;
                this.Element.IdWebViewEvent(new IdWebViewEventArgs
                {
                    EventName = "LoggedIn",
                    EventArgs = e
                });
            }
        }

         /// <summary>
         /// Builds a Position from DeviceCountryState, using latitude 0, longitude 0 and an empty
         /// state when none exists. It asks LocationService to check that position. It then stores
         /// the result's PositionOnFile under SetKeys.PositionOnFile, or an empty string when the
         /// check returns null.
         /// </summary>
         async void BeforeSellBet()
        {
             try
             {
                 // GetDeviceCountryState is async void and is not awaited, so DeviceCountryState
                 // can still be null below and the zero defaults apply.
                 if (Xamarin.Forms.DependencyService.Get<IMoreDeviceInfo>().DeviceCountryState == null)
                    Xamarin.Forms.DependencyService.Get<IMoreDeviceInfo>().GetDeviceCountryState();

                 var position = new Position
                 {
                     Latitude = Xamarin.Forms.DependencyService.Get<IMoreDeviceInfo>().DeviceCountryState == null ? 0 : Xamarin.Forms.DependencyService.Get<IMoreDeviceInfo>().DeviceCountryState.Location.Latitude,
                     Longitude = Xamarin.Forms.DependencyService.Get<IMoreDeviceInfo>().DeviceCountryState == null ? 0 : Xamarin.Forms.DependencyService.Get<IMoreDeviceInfo>().DeviceCountryState.Location.Longitude,
                     State = Xamarin.Forms.DependencyService.Get<IMoreDeviceInfo>().DeviceCountryState == null ? "" : Xamarin.Forms.DependencyService.Get<IMoreDeviceInfo>().DeviceCountryState.UserState,
                 };

                 var positionOnFile = await LocationService.CheckLocationServicesAvailable(position);

                if (positionOnFile!= null)
                    Settings.UpdateSetting(SetKeys.PositionOnFile, positionOnFile.PositionOnFile);
                else
                    Settings.UpdateSetting(SetKeys.PositionOnFile, "");
                
            }
            catch (Exception ex)
            {
            }
        }

        public void GetServiceAddresses() {}

        /// <summary>
        /// Only a change to Source is acted on; other property names fall through the switch.
        /// </summary>
        void _webView_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Source":
                    GetServiceAddresses();
                    break;
            }
        }

        #endregion

        #region IWKScriptMessageHandler impl    

        /// <summary>
        /// Every registered name ends up here, including invokeAction. message.Name is not read, so
        /// the body alone carries the meaning. ToString gives the text for a posted string and a
        /// description for a posted object or array.
        /// </summary>
        public void DidReceiveScriptMessage(WKUserContentController userContentController, WKScriptMessage message)
        {
            NavigateRequested(new JavascriptNavigationArgs()
            {
                ScriptMessageData = message.Body.ToString()
            });
        }
        #endregion

        /// <summary>
        /// Asks for camera access only while the status is NotDetermined. Granted, denied or
        /// restricted statuses send no request, and the callback ignores the answer.
        /// </summary>
        void GetCameraAuthorization()
        {
            var MediaType = AVMediaType.Video;
            AVAuthorizationStatus status;
            
            status = AVCaptureDevice.GetAuthorizationStatus(MediaType);

            if (status.Equals(AVAuthorizationStatus.NotDetermined))
            {
                AVCaptureDevice.RequestAccessForMediaType(MediaType, (bool isAccessGranted) => {
                });
            }
        }

        /// <summary>
        /// Lets every navigation through and reports failed provisional loads to the element. The
        /// renderer may be null, hence the null-conditional accesses.
        /// </summary>
        public class HybridWKWebViewDelegate : WKNavigationDelegate
        {
            MeltedorWebViewRenderer _renderer;
            /// <summary>
            /// Outcome carried between callbacks. It is reset to Success on each navigation action
            /// and checked against Timeout when a provisional load fails.
            /// </summary>
            Xamarin.Forms.WebNavigationResult _navigationResult = Xamarin.Forms.WebNavigationResult.Success;

            public HybridWKWebViewDelegate(MeltedorWebViewRenderer renderer = null)
            {
                _renderer = renderer;
            }

            [Foundation.Export("webView:didFinishNavigation:")]
            public override void DidFinishNavigation(WKWebView webView, WKNavigation navigation)
            {

            }

            [Foundation.Export("webView:didFailNavigation:withError:")]
            public override void DidFailNavigation(WKWebView webView, WKNavigation navigation, NSError error)
            {
                Console.WriteLine($"DidFailNavigation", error);
                Console.WriteLine($"DidFailNavigation", webView);
                var arg = new WebNavigationEventArgs()
                {
                    Url = error.UserInfo["NSErrorFailingURLStringKey"].ToString(),
                };
            }

            [Foundation.Export("webView:decidePolicyForNavigationResponse:decisionHandler:")]
            public override void DecidePolicy(WKWebView webView, WKNavigationResponse navigationResponse, Action<WKNavigationResponsePolicy> decisionHandler)
            {
                // Every response is allowed, whatever its status or content type.
                decisionHandler(WKNavigationResponsePolicy.Allow);
            }

            [Foundation.Export("webView:decidePolicyForNavigationAction:decisionHandler:")]
            public override void DecidePolicy(WKWebView webView, WKNavigationAction navigationAction, Action<WKNavigationActionPolicy> decisionHandler)
            {
                var arg = new WebNavigationEventArgs()
                {
                    Url = navigationAction.Request.Url.AbsoluteString,
                    NavigationEvent = _renderer?.Element.NavigationEvent ?? Xamarin.Forms.WebNavigationEvent.NewPage,
                };
                decisionHandler(WKNavigationActionPolicy.Allow);
                // Resetting here means a Timeout from an earlier load no longer changes how the
                // next failure is classified.
                _navigationResult = Xamarin.Forms.WebNavigationResult.Success;
            }

            [Foundation.Export("webView:didFailProvisionalNavigation:withError:")]
            public override void DidFailProvisionalNavigation(WKWebView webView, WKNavigation navigation, NSError error)
            {
                // The result is mapped from a default args object; the error parameter is not
                // read.
                var arg = new WebNavigationEventArgs();
                var result = arg.EventToResultMapper();

                // A Cancel or Failure result with no prior Timeout is stored as it is. After a
                // Timeout, either one becomes Cancel. Any other result becomes Failure. For
                // example, prior Success with result Failure gives Failure, and prior Timeout with
                // result Failure gives Cancel.
                if ((Xamarin.Forms.WebNavigationResult.Cancel == result || Xamarin.Forms.WebNavigationResult.Failure == result) && _navigationResult != Xamarin.Forms.WebNavigationResult.Timeout)
                {
                    _navigationResult = result;
                }
                else if (_navigationResult == Xamarin.Forms.WebNavigationResult.Timeout && (Xamarin.Forms.WebNavigationResult.Cancel == result || Xamarin.Forms.WebNavigationResult.Failure == result))
                {
                    _navigationResult = Xamarin.Forms.WebNavigationResult.Cancel;
                }
                else
                {
                    _navigationResult = Xamarin.Forms.WebNavigationResult.Failure;
                }

                // SendNavigated is raised only when WebKit supplied a navigation object. Url comes
                // from the web view's current Url and may be null.
                if (navigation != null)
                {
                    _renderer?.Element.SendNavigated(new WebNavigationEventArgs()
                    {
                        Url = webView.Url?.ToString(),
                        NavigationEvent = _renderer?.Element.NavigationEvent ?? Xamarin.Forms.WebNavigationEvent.NewPage,
                        Result = _navigationResult
                    });
                }
            }
        }

        void NavigateRequested(JavascriptNavigationArgs jsargs)
        {

        }

        async void IndigoBetEvent(JavascriptNavigationArgs jsargs, EVENTS betEvent)
        {

        }
    }
}
