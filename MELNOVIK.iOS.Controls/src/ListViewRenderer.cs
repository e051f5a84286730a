/*
 * The assembly attribute makes this renderer draw every Xamarin.Forms ListView on iOS. Before each
 * element change it removes subviews tagged ContextMenuContainer from the table view. When
 * SeparatorColor changes, it repaints the separator line and falls back to light gray if no color
 * is set.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Foundation;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using CoreGraphics;
using UIKit;
using MELNOVIK.iOS.Controls;
using MELNOVIK.Controls;
using GalaSoft.MvvmLight.Messaging;

[assembly: ExportRenderer(typeof(ListView), typeof(MELNOVIK.iOS.Controls.ListViewRenderer))]
namespace MELNOVIK.iOS.Controls
{
    public class ListViewRenderer : Xamarin.Forms.Platform.iOS.ListViewRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            // Control is null until the base renderer creates it, so this cleanup runs only when
            // an existing table view is reused for a new element.
            if (Control != null)
            {
                var subviewsOld = Control.Subviews.Where(v => v.AccessibilityIdentifier == "ContextMenuContainer").ToList();
                foreach (var view in subviewsOld)
                {
                    view.RemoveFromSuperview();
                }
            }
            base.OnElementChanged(e);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Ordinal match. Any other property returns here after the base renderer has handled
            // it.
            if (!string.Equals(e.PropertyName, ListView.SeparatorColorProperty.PropertyName, StringComparison.Ordinal))
                return;

            UpdateSeparatorColor();
        }

        void UpdateSeparatorColor()
        {

            if (Element == null || Control == null)
                return;

            // Color.Default has IsDefault true and gives UIColor.LightGray. Any color that was set
            // is converted with ToUIColor.
            Control.SeparatorColor = Element.SeparatorColor.IsDefault ? UIColor.LightGray : Element.SeparatorColor.ToUIColor();
        }
    }
}
