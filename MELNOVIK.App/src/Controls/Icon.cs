/*
 * Loads an embedded SVG resource into a Skia picture when ResourceId is set, and paints that
 * picture scaled to fit a 100-unit box. The setter and the paint handler share the picture field,
 * so nothing is drawn until a resource has been loaded.
 */
using System;
using System.IO;
using System.Reflection;
using Xamarin.Forms;
using Svg.Skia;
using SkiaSharp.Views.Forms;
using SkiaSharp;
using Device = Xamarin.Forms.Device;

namespace MELNOVIK.Controls
{
    public class Icon : Frame
    {
        public static readonly BindableProperty ResourceIdProperty = BindableProperty.Create(nameof(ResourceId),
            typeof(string), typeof(Icon), default(string), BindingMode.OneTime, propertyChanged: RedrawCanvas);
        /// <summary>
        /// Null until the ResourceId setter loads a resource; each later set replaces it.
        /// </summary>
        private SKPicture picture;


        public Icon()
        {
             
        }

        public string ResourceId 
        {
            set
            { 
                var svg = new SKSvg();
                Stream stream;

                switch (Device.RuntimePlatform)
                {
                    case Device.UWP:
                        // The resource name is the value prefixed with "MELNOVIK.".
                        stream = Assembly.GetExecutingAssembly().GetManifestResourceStream($"MELNOVIK.{value}");
                        break;
                    default:
                        // Other platforms use the same name as UWP.
                        stream = Assembly.GetExecutingAssembly().GetManifestResourceStream($"MELNOVIK.{value}");
                        break;
                }
             
                this.picture = svg.Load(stream);
            } 
        }

        static void RedrawCanvas(BindableObject bindable, object oldValue, object newValue)
        {
        }

        private void CanvasView_PaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            // With no picture loaded, the surface is left as it is.
            if (picture == null)
                return;

            float width = args.Info.Width;
            float height = args.Info.Height;

            SKSurface surface = args.Surface;

            SKRect rect = picture.CullRect;
            // The smaller ratio keeps the aspect: a 200x50 cull rect gives 0.5 and 2, so 0.5
            // scales it to 100x25.
            var xRatio = 100 / rect.Width;
            var yRatio = 100 / rect.Height;
            var ratio = Math.Min(xRatio, yRatio);
            var canvas = surface.Canvas;
            canvas.Clear();

            canvas.Save();
            // Scaling about the rect's midpoint keeps the picture's centre fixed.
            canvas.Scale(ratio, ratio, rect.MidX, rect.MidY);
            canvas.DrawPicture(picture);
            
            
            // Undoes the scale so later drawing on this canvas is unaffected.
            canvas.Restore();
        }
    }
}
