/*
 * Styles MeltedorTabbedPage's tab bar each time it appears. It sets a fixed RGB tint for the
 * selected item and white for unselected items, and the app's regular font for every tab title.
 */
using System;
using MELNOVIK.Controls;
using MELNOVIK.iOS;
using MELNOVIK.iOS.Controls;
using MELNOVIK.ViewModels;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(MeltedorTabbedPage), typeof(MELNOVIK.iOS.Controls.TabbedRenderer))]
namespace MELNOVIK.iOS.Controls
{
    public class TabbedRenderer : Xamarin.Forms.Platform.iOS.TabbedRenderer
    {
        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);

            // Set after the base ViewWillAppear, so the tints and fonts are applied again on every
            // appearance.
            this.TabBar.TintColor =  UIColor.FromRGB(211, 82, 33);
            this.TabBar.UnselectedItemTintColor = UIColor.White;
            
            foreach (var item in this.TabBar.Items)
            {
                 UpdateTabBarItem(item);
            }
        }

        private void UpdateTabBarItem(UITabBarItem item)
        {
            try {
                // The Selected, Normal and Disabled states get size 10, and the Application state
                // gets Settings.ListItemFontSize. UIFont.FromName returns null for an unknown font
                // name. An exception skips the remaining states of this item only, because each
                // item is wrapped separately.
                item.SetTitleTextAttributes(new UITextAttributes { Font = UIFont.FromName(Settings.AppFontRegular, 10) }, UIControlState.Selected);
                item.SetTitleTextAttributes(new UITextAttributes { Font = UIFont.FromName(Settings.AppFontRegular, 10) }, UIControlState.Normal);
                item.SetTitleTextAttributes(new UITextAttributes { Font = UIFont.FromName(Settings.AppFontRegular, 10) }, UIControlState.Disabled);
                item.SetTitleTextAttributes(new UITextAttributes { Font = UIFont.FromName(Settings.AppFontRegular, (nfloat)Settings.ListItemFontSize) }, UIControlState.Application);
            }
            catch(Exception ex) {
            }
        }

        private void SetCustomBackButton(VmStgBase baseViewModel)
        {
        }
    }
}
