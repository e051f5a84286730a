/*
 * Measures how tall text will be once wrapped to a given width, by measuring an off-screen Android
 * TextView. The typeface for a named font is kept between calls, so repeated measurements with one
 * font reuse it.
 */
using Android.App;
using Android.Graphics;
using Android.Widget;
using MELNOVIK.Droid.Controls;
using MELNOVIK.Services;

[assembly: Xamarin.Forms.Dependency(typeof(TextMeasureImplementation))]

namespace MELNOVIK.Droid.Controls
{
    public class TextMeasureImplementation : ITextMeasure
    {
        Typeface textTypeface;
        string textTypefaceName;

        public double MeasureTextSize(string text, double width, double fontSize, string fontName = null)
        {
            var textView = new TextView(Application.Context) { Typeface = GetTypeface(fontName) };
            textView.SetText(text, TextView.BufferType.Normal);
            // Font size is read as raw pixels, not scaled units.
            textView.SetTextSize(Android.Util.ComplexUnitType.Px, (float)fontSize);
            // Width is an upper bound, so text wraps at it; a fractional width is truncated, e.g.
            // 120.9 becomes 120.
            var widthMeasureSpec = Android.Views.View.MeasureSpec.MakeMeasureSpec((int)width, Android.Views.MeasureSpecMode.AtMost);
            // Unspecified height lets the view grow to fit every wrapped line.
            var heightMeasureSpec = Android.Views.View.MeasureSpec.MakeMeasureSpec(0, Android.Views.MeasureSpecMode.Unspecified);
            textView.Measure(widthMeasureSpec, heightMeasureSpec);
            return textView.MeasuredHeight;
        }

        Typeface GetTypeface(string fontName)
        {
            // A null name returns the default typeface and leaves the cached one unchanged.
            if (fontName == null) return Typeface.Default; 
            
            // Only the last named font is cached, so a call with a different name creates
            // its own typeface.
            if (textTypeface == null || textTypefaceName != fontName)
            {

                textTypeface = Typeface.Create(fontName,TypefaceStyle.Normal);
                textTypefaceName = fontName;
            }
            return textTypeface;
        }
    }
}
