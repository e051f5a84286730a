// Stand-in for Xamarin.iOS's CoreAnimation namespace: the layer behind a view (CALayer), holding the corner, border
// and shadow settings the renderers make. Nothing is drawn.
using System;
using CoreGraphics;

namespace CoreAnimation
{
    public class CALayer : Foundation.NSObject
    {
        public CGRect Bounds { get; set; }
        public nfloat CornerRadius { get; set; }
        public bool MasksToBounds { get; set; }
        public CGColor BorderColor { get; set; }
        public nfloat BorderWidth { get; set; }
        public nfloat ShadowRadius { get; set; } = 3;
        public CGColor ShadowColor { get; set; }
        public float ShadowOpacity { get; set; }
        public CGSize ShadowOffset { get; set; } = new CGSize(0, -3);
        public CGPath ShadowPath { get; set; }
        public bool ShouldRasterize { get; set; }
        public nfloat RasterizationScale { get; set; } = 1;
    }
}
