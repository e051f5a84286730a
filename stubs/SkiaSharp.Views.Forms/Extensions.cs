// Stand-in for SkiaSharp.Views.Forms' Extensions (not served), written from the app's calls: the
// Xamarin.Forms Color to SKColor conversion.
using System;
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    public static class Extensions
    {
        /// <summary>The same colour as an SKColor (components clamped to 0..1, so Color.Default is transparent).</summary>
        public static SKColor ToSKColor(this Color color)
        {
            return new SKColor(ToByte(color.R), ToByte(color.G), ToByte(color.B), ToByte(color.A));
        }

        private static byte ToByte(double component)
        {
            return (byte)Math.Round(Math.Max(0d, Math.Min(1d, component)) * 255d);
        }
    }
}
