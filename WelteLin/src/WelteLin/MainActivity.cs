/*
 * Main Android activity that adds startup registration, tracking setup and custom Back handling. A
 * static constructor registers the security checker before any instance exists. OnCreate points
 * the compatibility layer at this app's resources, colors the status bar and starts AppsFlyer.
 * Permission results go to both the base activity and MAUI's platform helper. OnBackPressed reads
 * state published by the web view renderer to decide whether Back leaves the screen, is swallowed,
 * or navigates inside the web view.
 */
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Microsoft.Maui.Controls;

namespace WelteLin
{
    [Activity(Label = "@string/application_name", Theme = "@style/MainTheme",
              ScreenOrientation = ScreenOrientation.Portrait,
              LaunchMode = LaunchMode.SingleTop,
              ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class MainActivity : MELNOVIK.Droid.MainActivity
    {
        /// <summary>
        /// Runs once, before the type is first used, so this registration exists before any
        /// OnCreate.
        /// </summary>
        static MainActivity()
        {
            MELNOVIK.Ioc.SimpleIoc.Default.Register<MELNOVIK.Platform.ISecurityChecker, MELNOVIK.Platform.SecurityChecker>();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Lets the compatibility layer resolve drawables and view ids through this app's
            // generated Resource classes.
            Microsoft.Maui.Controls.Compatibility.Platform.Android.ResourceManager.DrawableClass = typeof(Resource.Drawable);
            Microsoft.Maui.Controls.Compatibility.Platform.Android.ResourceManager.ResourceClass = typeof(Resource.Id);
            Window.SetStatusBarColor(Android.Graphics.Color.Rgb(41, 42, 46));

            MELNOVIK.Ioc.SimpleIoc.Default.Register<MELNOVIK.Platform.IEventTrackerService, MELNOVIK.AppsFlyer.AppsFlyerBelviniaService>();
            Com.Appsflyer.AppsFlyerLib.Instance.Start(this.Application, "APPSFLYER_DEV_KEY");
            // Conversion callbacks go to a delegate built with the application context rather than
            // the activity.
            Com.Appsflyer.AppsFlyerLib.Instance.RegisterConversionListener(this, new MELNOVIK.AppsFlyer.AppsFlyerConversionDelegate(this.ApplicationContext));
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [global::Android.Runtime.GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            // MAUI's helper completes any pending Permissions request waiting on this result.
            Microsoft.Maui.ApplicationModel.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        public override void OnBackPressed()
        {
            // With no web view id recorded by the renderer, Back takes the default path.
            if (!string.IsNullOrEmpty(MELNOVIK.Droid.Controls.MeltedorWebViewRenderer.RendererInstance.WebviewResourceID))
            {
                // The id is kept as a string and parsed here, so a non-numeric value throws
                // FormatException. If the view isn't in this activity, Back is ignored entirely.
                var meltedorWebView = FindViewById<Android.Webkit.WebView>(int.Parse(MELNOVIK.Droid.Controls.MeltedorWebViewRenderer.RendererInstance.WebviewResourceID));
                if (meltedorWebView == null)
                    return;
                // A non-empty wallet value is checked before GobackValue and decides the outcome
                // on its own.
                if (!string.IsNullOrEmpty(MELNOVIK.Droid.Controls.MeltedorWebViewRenderer.RendererInstance.WalletGobackValue))
                {
                    // For these two values Back still reaches the base handler, but first the
                    // wallet value is cleared if the top page is a deposit or withdrawal menu, so
                    // the next Back falls through to GobackValue. Any other wallet value goes
                    // straight to the base handler.
                    if (MELNOVIK.Droid.Controls.MeltedorWebViewRenderer.RendererInstance.WalletGobackValue == "PAYPLUSDEPOSIT" || MELNOVIK.Droid.Controls.MeltedorWebViewRenderer.RendererInstance.WalletGobackValue == "PAYPLUSWITHDRAWL")
                    {
                        // Each guard in this branch returns without calling base, so Back does
                        // nothing in that case.
                        if (App.Instance == null)
                            return;
                        // With a flyout root the relevant stack is its Detail page's. Otherwise it
                        // is MainPage's own stack, which is the case for the NavigationPage that
                        // App sets up.
                        if (App.Instance.MainPage is FlyoutPage)
                        {
                            var rootPage = (FlyoutPage)App.Instance.MainPage;
                            if (rootPage == null)
                                return;
                            // An empty stack leaves Back unhandled.
                            if (rootPage.Detail.Navigation.NavigationStack.Count == 0)
                                return;
                            var page = rootPage.Detail.Navigation.NavigationStack.Last();
                            if (page == null)
                                return;
                            if (page is MELNOVIK.Views.Account.DepositMenuPage || page is MELNOVIK.Views.Account.WithdrawalMenuPage)
                            {
                                MELNOVIK.Droid.Controls.MeltedorWebViewRenderer.RendererInstance.WalletGobackValue = string.Empty;
                            }

                            base.OnBackPressed();
                        }
                        else
                        {
                            var rootPage = App.Instance.MainPage;
                            if (rootPage == null)
                                return;
                            if (rootPage.Navigation.NavigationStack.Count == 0)
                                return;
                            var page = rootPage.Navigation.NavigationStack.Last();
                            if (page == null)
                                return;
                            if (page is MELNOVIK.Views.Account.DepositMenuPage || page is MELNOVIK.Views.Account.WithdrawalMenuPage)
                            {
                                MELNOVIK.Droid.Controls.MeltedorWebViewRenderer.RendererInstance.WalletGobackValue = string.Empty;
                            }

                            base.OnBackPressed();
                        }
                    }
                    else
                        base.OnBackPressed();
                }
                else
                {
                    // Without a wallet value, GobackValue decides. HOME leaves through the base
                    // handler, while BEFORESELLBET and REGISTRATIONBACK swallow Back; anything
                    // else tries web navigation.
                    if (MELNOVIK.Droid.Controls.MeltedorWebViewRenderer.RendererInstance.GobackValue == "HOME")
                        base.OnBackPressed();
                    else if (MELNOVIK.Droid.Controls.MeltedorWebViewRenderer.RendererInstance.GobackValue == "BEFORESELLBET" || MELNOVIK.Droid.Controls.MeltedorWebViewRenderer.RendererInstance.GobackValue == "REGISTRATIONBACK")
                        return;
                    else
                    {
                        // Only with web history does the value matter: BETSLIP calls the
                        // renderer's handler with false, WALLET calls it with true, and other
                        // values step back one page. Without web history, Back goes to the base
                        // handler.
                        if (meltedorWebView.CanGoBack())
                        {
                            if (MELNOVIK.Droid.Controls.MeltedorWebViewRenderer.RendererInstance.GobackValue == "BETSLIP")
                            {
                                MELNOVIK.Droid.Controls.MeltedorWebViewRenderer.RendererInstance.MeltedorWebView_BackPressed(false);
                            }
                            else if (MELNOVIK.Droid.Controls.MeltedorWebViewRenderer.RendererInstance.GobackValue == "WALLET")
                            {
                                MELNOVIK.Droid.Controls.MeltedorWebViewRenderer.RendererInstance.MeltedorWebView_BackPressed(true);
                            }
                            else
                            {
                                meltedorWebView.GoBack();
                            }
                        }
                        else
                        {
                            base.OnBackPressed();
                        }
                    }
                }
            }
            else
                base.OnBackPressed();
        }
    }
}
