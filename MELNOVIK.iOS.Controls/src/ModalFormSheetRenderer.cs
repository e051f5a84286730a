/*
 * When this page joins a parent view controller, sets the parent's preferred content size to the
 * main screen bounds minus 2 points on each axis; for example, 390×844 becomes 388×842.
 */
using MELNOVIK.Views;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace MELNOVIK.iOS.Controls
{
    public class ModalFormSheetRenderer : PageRenderer
    {
        public ModalFormSheetRenderer()
        {
        }

        public override void WillMoveToParentViewController(UIViewController parent)
        {
            if (parent != null)
                parent.PreferredContentSize = new CoreGraphics.CGSize(UIScreen.MainScreen.Bounds.Width - 2, UIScreen.MainScreen.Bounds.Height - 2);
            base.WillMoveToParentViewController(parent);
        }
    }
}
