/*
 * Registers a renderer for every Xamarin.Forms TextCell. It adds nothing to the platform
 * TextCellRenderer, so cells render as the base does.
 */
using MELNOVIK;
using MELNOVIK.Controls;
using MELNOVIK.iOS.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using UIKit;
using CoreGraphics;

[assembly: ExportRenderer(typeof(TextCell), typeof(MELNOVIK.iOS.Controls.TextCellRenderer))]
namespace MELNOVIK.iOS.Controls
{
    public class TextCellRenderer : Xamarin.Forms.Platform.iOS.TextCellRenderer
    {
        public TextCellRenderer()
        {
        }
    }
}
