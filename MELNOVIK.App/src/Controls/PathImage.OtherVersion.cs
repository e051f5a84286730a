/*
 * Renders an SVG path string with SkiaSharp, filled and optionally outlined. Each of the four
 * bindable properties invalidates the canvas when it changes. The paint handler then reads every
 * current value through GetValue, so each repaint reflects the latest state of all four
 * properties.
 */
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public partial class PathImage : ContentView
    {
        public PathImage()
        {
            // With this subscription, each InvalidateSurface call from InvalidateCanvas ends in
            // CanvasView_PaintSurface.
            this.BackCanvas.PaintSurface += this.CanvasView_PaintSurface;
        }

        public static readonly BindableProperty PathProperty =
            BindableProperty.Create(
                propertyName: nameof(Path),
                returnType: typeof(string),
                declaringType: typeof(PathImage),
                propertyChanged: InvalidateCanvas);

        public string Path
        {
            set => SetValue(PathProperty, value);
        }

        public static readonly BindableProperty FillColorProperty =
            BindableProperty.Create(
                propertyName: nameof(FillColor),
                returnType: typeof(Color),
                declaringType: typeof(PathImage),
                propertyChanged: InvalidateCanvas);

        public Color FillColor
        {
            set => SetValue(FillColorProperty, value);
        }
        
        public static readonly BindableProperty StrokeColorProperty =
            BindableProperty.Create(
                propertyName: nameof(StrokeColor),
                returnType: typeof(Color),
                declaringType: typeof(PathImage),
                propertyChanged: InvalidateCanvas);

        public Color StrokeColor
        {
            set => SetValue(StrokeColorProperty, value);
        }
            
        public static readonly BindableProperty StrokeWidthProperty =
            BindableProperty.Create(
                propertyName: nameof(StrokeWidth),
                returnType: typeof(float),
                declaringType: typeof(PathImage),
                propertyChanged: InvalidateCanvas);

        public float StrokeWidth
        {
            set => SetValue(StrokeWidthProperty, value);
        }

        private static void InvalidateCanvas(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as PathImage)?.BackCanvas.InvalidateSurface();
        }

        void CanvasView_PaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            var surface = args.Surface;
            var canvas = surface.Canvas;
            var pathData = (string)GetValue(PathProperty);

            // Clearing first leaves a blank canvas, rather than the previous drawing, when the
            // path is removed or cannot be parsed.
            canvas.Clear();
            if (string.IsNullOrEmpty(pathData))
            {
                return;
            }

            // Path coordinates are drawn without any scaling, directly in surface pixels.
            using (var path = SKPath.ParseSvgPathData(pathData))
            {
                // Text that ParseSvgPathData cannot read gives null here, which leaves the canvas
                // blank.
                if (path == null)
                {
                    return;
                }

                // The fill is drawn first so that the outline is painted over it.
                using (var fillPaint = new SKPaint { Style = SKPaintStyle.Fill, IsAntialias = true, Color = ((Color)GetValue(FillColorProperty)).ToSKColor() })
                {
                    canvas.DrawPath(path, fillPaint);
                }

                var strokeWidth = (float)GetValue(StrokeWidthProperty);
                // With StrokeWidth left at its default of 0, or set below zero, only the fill is
                // drawn. ModalPage's back button sets a width of 1 to get its outline.
                if (strokeWidth > 0)
                {
                    using (var strokePaint = new SKPaint { Style = SKPaintStyle.Stroke, IsAntialias = true, StrokeWidth = strokeWidth, Color = ((Color)GetValue(StrokeColorProperty)).ToSKColor() })
                    {
                        canvas.DrawPath(path, strokePaint);
                    }
                }
            }
        }
    }
}
