/*
 * Registers RateEditor to render as the standard iOS editor. The renderer adds no behavior beyond
 * the base EditorRenderer.
 */
using CoreGraphics;
using MELNOVIK.Controls;
using MELNOVIK.iOS.Controls;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(RateEditor), typeof(RateEditorRenderer))]
namespace MELNOVIK.iOS.Controls
{
    public class RateEditorRenderer : EditorRenderer
    {
        public RateEditorRenderer()
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);
        }
    }
}
