// Stand-in for SkiaSharp.Views.Forms' SKCanvasView (not served), written from the app's calls: a
// Xamarin.Forms view that, on InvalidateSurface() and whenever its size changes, makes a real SkiaSharp
// raster surface of its size (at least 1 x 1, one pixel per unit; before layout, its
// requested size or its parent's) and raises PaintSurface to draw on it.
using System;
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    public class SKCanvasView : View
    {
        public SKCanvasView()
        {
            SizeChanged += (s, e) => InvalidateSurface();
        }

        /// <summary>Raised to draw: the arguments carry the surface and its image info.</summary>
        public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;

        /// <summary>Size in pixels of the surface last drawn on.</summary>
        public SKSize CanvasSize { get; private set; }

        /// <summary>Draws the view now: a new surface of the view's size is painted by PaintSurface.</summary>
        public void InvalidateSurface()
        {
            var parent = Parent as VisualElement;
            var width = PixelSize(Width, WidthRequest, parent?.Width ?? -1, parent?.WidthRequest ?? -1);
            var height = PixelSize(Height, HeightRequest, parent?.Height ?? -1, parent?.HeightRequest ?? -1);
            var info = new SKImageInfo(width, height, SKImageInfo.PlatformColorType, SKAlphaType.Premul);
            using (var surface = SKSurface.Create(info))
            {
                if (surface == null)
                    return;
                CanvasSize = new SKSize(width, height);
                OnPaintSurface(new SKPaintSurfaceEventArgs(surface, info));
                surface.Canvas.Flush();
            }
        }

        protected virtual void OnPaintSurface(SKPaintSurfaceEventArgs e)
        {
            PaintSurface?.Invoke(this, e);
        }

        // The laid-out size, else the requested size; before any layout, those of the parent (a canvas
        // filling a sized ContentView); else 1.
        private static int PixelSize(params double[] sizes)
        {
            foreach (var size in sizes)
            {
                if (size >= 1)
                    return (int)Math.Ceiling(size);
            }
            return 1;
        }
    }

    /// <summary>Arguments of SKCanvasView.PaintSurface.</summary>
    public class SKPaintSurfaceEventArgs : EventArgs
    {
        public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info)
        {
            Surface = surface;
            Info = info;
        }

        public SKSurface Surface { get; }

        public SKImageInfo Info { get; }
    }
}
