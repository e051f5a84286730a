/*
 * Registers a renderer for every Xamarin.Forms ViewCell. It adds nothing to the platform
 * ViewCellRenderer, so cells render as the base does.
 */
using MELNOVIK;
using MELNOVIK.Controls;
using MELNOVIK.iOS.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using UIKit;
using CoreGraphics;

[assembly: ExportRenderer(typeof(ViewCell), typeof(MELNOVIK.iOS.Controls.ViewCellRenderer))]
namespace MELNOVIK.iOS.Controls
{
    public class ViewCellRenderer : Xamarin.Forms.Platform.iOS.ViewCellRenderer
    {
        public ViewCellRenderer()
        {
        }
    }
}
