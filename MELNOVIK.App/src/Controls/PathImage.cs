/*
 * Draws an SVG path string on a SkiaSharp canvas, scaled to fit the view and centered, with a fill
 * and an optional stroke. The canvas view is the control's only content. Every bindable property's
 * change handler invalidates that canvas, and the PaintSurface handler then reparses Path and
 * redraws everything from scratch.
 */
using System;
using System.Linq;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public class PathImage : ContentView
    {
        #region Private Properties
        private readonly SKCanvasView _canvasView = new SKCanvasView();
        #endregion

        #region Constructor
        public PathImage()
        {
            Content = _canvasView;
            _canvasView.PaintSurface += CanvasView_PaintSurface;
        }
        #endregion

        #region Bindable Properties
        public static readonly BindableProperty PathProperty = BindableProperty.Create("Path", typeof(string), typeof(PathImage), default(string),
                                                                                       propertyChanged: InvalidateCanvas);

        public string Path
        {
            get { return (string)GetValue(PathProperty); }
            set { SetValue(PathProperty, value); }
        }

        public static readonly BindableProperty FillColorProperty = BindableProperty.Create("FillColor", typeof(Color), typeof(PathImage), default(Color),
                                                                                            propertyChanged: InvalidateCanvas);

        public Color FillColor
        {
            get { return (Color)GetValue(FillColorProperty); }
            set { SetValue(FillColorProperty, value); }
        }
        public static readonly BindableProperty StrokeColorProperty = BindableProperty.Create("StrokeColor", typeof(Color), typeof(PathImage), default(Color),
                                                                                              propertyChanged: InvalidateCanvas);

        public Color StrokeColor
        {
            get { return (Color)GetValue(StrokeColorProperty); }
            set { SetValue(StrokeColorProperty, value); }
        }

        public static readonly BindableProperty StrokeWidthProperty = BindableProperty.Create("StrokeWidth", typeof(float), typeof(PathImage), 0.0f,
                                                                                              propertyChanged: InvalidateCanvas);

        public float StrokeWidth
        {
            get { return (float)GetValue(StrokeWidthProperty); }
            set { SetValue(StrokeWidthProperty, value); }
        }

        #endregion

        #region Property Changed Methods
        /// <summary>
        /// The cast guards against other bindables. Invalidating only queues a repaint, so several
        /// property changes in a row lead to one redraw with the latest values.
        /// </summary>
        private static void InvalidateCanvas(BindableObject bindable, object oldValue, object newValue)
        {
            var pathImage = bindable as PathImage;
            if (pathImage != null)
                pathImage._canvasView.InvalidateSurface();
        }
        #endregion
        #region Private Methods
        private void CanvasView_PaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            var canvas = args.Surface.Canvas;
            // Clearing first means an empty or unparsable Path leaves a blank surface instead of
            // the previous drawing.
            canvas.Clear();

            if (string.IsNullOrEmpty(Path))
                return;

            // The path is parsed on every paint, and the result is null when the data cannot be
            // parsed.
            var path = SKPath.ParseSvgPathData(Path);

            if (path == null)
                return;

            var info = args.Info;
            // The transforms apply to the path in reverse order: its midpoint is moved to the
            // origin, scaled, then moved to the surface center. For example, a 200x100 surface
            // with 0..1 by 0..1 bounds gives xRatio 200, yRatio 100 and ratio 100, so a 100x100
            // square is drawn in the middle.
            canvas.Translate(info.Width / 2f, info.Height / 2f);

            SKRect bounds = path.Bounds;

            // Int over float division: a path with zero width gives an infinite xRatio, so yRatio
            // wins in Math.Min.
            float xRatio = info.Width / bounds.Width;
            float yRatio = info.Height / bounds.Height;

            // Taking the smaller ratio keeps the aspect ratio and makes both dimensions fit.
            float ratio = Math.Min(xRatio, yRatio);

            canvas.Scale(ratio);

            canvas.Translate(-bounds.MidX, -bounds.MidY);

            var fillPaint = new SKPaint
            {
                Style = SKPaintStyle.Fill,
                Color = FillColor.ToSKColor()
            };

            canvas.DrawPath(path, fillPaint);

            // The stroke is drawn after the fill, so it sits on top. Because the canvas is scaled,
            // StrokeWidth is in path units: a width of 1 at ratio 100 gives about 100 pixels.
            if (StrokeWidth > 0)
            {
                var stroke = new SKPaint
                {
                    Style = SKPaintStyle.Stroke,
                    Color = StrokeColor.ToSKColor(),
                    StrokeWidth = StrokeWidth
                };

                canvas.DrawPath(path, stroke);
            }
        }
        #endregion
    }
}
