/*
 * Draws a drop shadow around frames whose element is a Section, driven by its HasShadow property.
 * A new element triggers a redraw, Draw reapplies the shadow on each redraw, and a HasShadow
 * change updates it immediately.
 */
using System.ComponentModel;
using MELNOVIK.iOS.Controls.FormTable;
using MELNOVIK.Controls.FormTable;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using CoreGraphics;
using UIKit;

namespace MELNOVIK.iOS.Controls.FormTable
{
    public class SectionRenderer : FrameRenderer
    {
        public static void Initialize()
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Frame> e)
        {
            base.OnElementChanged(e);
            // Skips element replacement and detachment; SetNeedsDisplay only schedules Draw, which
            // then applies the shadow.
            if (e.OldElement != null || Element == null)
                return;
            this.SetNeedsDisplay();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // The shadow follows HasShadow changes here; Draw applies it on display. It is not
            // recomputed when the size changes.
            if (e.PropertyName == Section.HasShadowProperty.PropertyName)
                UpdateShadow();
        }

        public override void Draw(CGRect rect)
        {
            base.Draw(rect);
            UpdateShadow();
        }

        void UpdateShadow()
        {
            // The cast assumes the element is a Section; any other Frame type would throw here.
            if (((Section)Element).HasShadow)
            {
                Layer.ShadowRadius = 5f;
                Layer.ShadowColor = UIColor.Gray.CGColor;
                Layer.ShadowOpacity = 0.7f;
                Layer.ShadowOffset = new CGSize(0f, 4.0f);
                // The path uses the bounds and corner radius at call time, so it matches the shape
                // only as drawn then.
                Layer.ShadowPath = UIBezierPath.FromRoundedRect(
                Layer.Bounds,
                Layer.CornerRadius).CGPath;
                // Rasterizing at the screen scale caches the shadowed layer as a bitmap without
                // blurring on high-density screens.
                Layer.ShouldRasterize = true;
                Layer.RasterizationScale = UIScreen.MainScreen.Scale;
            }
            else
            {
                // Turning the shadow off zeroes only radius and opacity; the path and
                // rasterization settings stay as they were.
                Layer.ShadowRadius = 0f;
                Layer.ShadowOpacity = 0f;
            }
        }
    }

}
