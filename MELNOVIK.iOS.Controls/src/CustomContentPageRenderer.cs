/*
 * Restyles the navigation bar each time a page appears, and can give the page a back button that
 * asks for confirmation before leaving. Whenever the page sits inside a navigation controller, the
 * bar is made visible, coloured orange with white tint, and the label found under it gets a bold
 * white font. When the page's binding context is a VmStgBase and the resolved IAppPageService
 * reports IsIncArticleOpen, SetCustomBackButton queues a main-thread step that adds an image-only
 * left button. That step and a confirmed tap both reset the view model's IsCustomBackButtonSet and
 * the shared VmPopup.IsPopupOpen flags to false.
 */
using System;
using MELNOVIK.iOS.Controls;
using Xamarin.Forms.Platform.iOS;
using Xamarin.Forms;
using UIKit;
using Foundation;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using CoreGraphics;
using MELNOVIK.Mobile.Abstractions.Interfaces;
using MELNOVIK.ViewModels;
using Plugin.Connectivity;
using MELNOVIK.Mobile.Abstractions;
using DryIoc.ImTools;
using MELNOVIK.Resources.Strings;
using MELNOVIK.Resources.Settings;

namespace MELNOVIK.iOS.Controls
{
    public class CustomContentPageRenderer : PageRenderer
    {
        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);

            // Pages not hosted in a navigation controller skip the bar styling but still reach the
            // back button step below.
            if (this.ViewController != null && this.ViewController.NavigationController != null)
            {
                if (this.ViewController.NavigationController.NavigationBar != null)
                {
                    this.ViewController.NavigationController.SetNavigationBarHidden(false, true);
                    this.ViewController.NavigationController.NavigationBar.BackgroundColor = UIColor.Orange;
                    this.ViewController.NavigationController.NavigationBar.TintColor = UIColor.White;
                    this.ViewController.NavigationController.NavigationBar.BarTintColor = UIColor.Orange;

                    // Only the label returned by FindDescendant gets the font; if none is found
                    // the bar keeps its default title styling.
                    if (this.ViewController.NavigationController.NavigationBar.FindDescendant<UILabel>() is UILabel barLabel)
                    {
                        UIFont customFont = UIFont.FromName("Poppins-Bold", 20f);

                        barLabel.Font = customFont;
                        barLabel.TextColor = UIColor.White;
                    }

                    this.ViewController.NavigationController.NavigationBar.ShadowImage = new UIImage();
                }
            }

            if (this.Element != null && this.Element.BindingContext != null)
            {
                // Binding contexts of any other type never get the custom back button.
                if (this.Element.BindingContext is VmStgBase baseViewModel)
                {
                    SetCustomBackButton(baseViewModel);
                }
            }


        }

        private void SetCustomBackButton(VmStgBase baseViewModel)
        {
            // The service is resolved again on every appearance; if it is null or IsIncArticleOpen
            // is false, nothing changes and any existing left item stays.
            var service = ViewModelBase.Locator.Resolve<IAppPageService>();
            if (service != null && service.IsIncArticleOpen)
            {
                // Queued rather than run inline, so the button is added after ViewWillAppear has
                // returned.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (ViewController != null && ViewController.NavigationController != null)
                    {
                        var navigationItem = ViewController.NavigationItem;
                        if (navigationItem != null)
                        {
                            var leftBarButtonItem = navigationItem.LeftBarButtonItem;
                            // Once the item is set, later appearances find it non-null and skip
                            // this block, so the tap handler is attached only once per navigation
                            // item.
                            if (leftBarButtonItem == null)
                            {
                                var newUIButton = new UIButton(UIButtonType.Custom);
                                // The empty title leaves only the arrow image visible inside the
                                // 30 by 30 frame.
                                newUIButton.SetTitle("", UIControlState.Normal);
                                newUIButton.SetImage(UIImage.FromFile("foldar_arrow_left.png"), UIControlState.Normal);

                                newUIButton.Frame = new CGRect(x: 0, y: 0, width: 30, height: 30);


                                newUIButton.TouchUpInside += async delegate
                                {
                                    // The page is left only when ShowAsync returns true; any other
                                    // result leaves the page open.
                                    var r = await Confirmation.ShowAsync(Texts.LongageMessageAreYouSureBackFolder, Texts.LongageTitleFolder, Texts.LongageNo, Texts.LongageYes);

                                    if (r)
                                    {
                                        // leftBarButtonItem is the local read before the new
                                        // button was installed, not the navigation item's current
                                        // left item.
                                        if (navigationItem != null && leftBarButtonItem != null)
                                        {

                                            await ViewModelBase.Locator.Navigation.PopAsync();
                                        }
                                        else
                                        {
                                            // Pops the native controller directly, with animation,
                                            // instead of going through Locator.Navigation, and
                                            // then clears the same two flags as at install time.
                                            Action act = new Action(() => ViewController.NavigationController.PopViewController(true));
                                            ViewController.NavigationController.InvokeOnMainThread(act);
                                            baseViewModel.IsCustomBackButtonSet = false;
                                            ViewModelBase.Locator.VmPopup.IsPopupOpen = false;
                                        }
                                    }

                                };
                                navigationItem.LeftBarButtonItem = new UIBarButtonItem(newUIButton);
                                baseViewModel.IsCustomBackButtonSet = false;
                                ViewModelBase.Locator.VmPopup.IsPopupOpen = false;
                            }
                        }
                    }
                });
            }
        }


    }
}
