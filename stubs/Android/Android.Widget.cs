// Stand-in for the Android SDK's Android.Widget namespace (TextView, EditText, Toast) (no Android SDK can be had here).
// A toast shown is kept in a list (the device shows it).
// A text view measures its text by a plain rule: characters of about half the text size wide, wrapped at word
// boundaries to the width offered, lines of 1.2 times the text size.
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    [Register("android/widget/TextView", DoNotGenerateAcw = true)]
    public class TextView : View
    {
        public TextView(Context context) : base(context) { }

        public string Text { get; set; } = "";
        public string Hint { get; set; }
        public Typeface Typeface { get; set; } = Typeface.Default;

        /// <summary>The text size in pixels.</summary>
        public float TextSize { get; private set; } = 14 * 2.625f;

        public void SetText(string text, BufferType type) => Text = text ?? "";

        public void SetTextSize(ComplexUnitType unit, float size)
            => TextSize = unit == ComplexUnitType.Px ? size : size * 2.625f;

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            float charWidth = TextSize * 0.5f;
            int widthMode = (int)MeasureSpec.GetMode(widthMeasureSpec);
            int maxWidth = widthMode == (int)MeasureSpecMode.Unspecified ? int.MaxValue : MeasureSpec.GetSize(widthMeasureSpec);
            int lines = 0;
            float widest = 0;
            foreach (var paragraph in Text.Split('\n')) {
                float line = 0;
                lines++;
                foreach (var word in paragraph.Split(' ')) {
                    float w = (word.Length + (line > 0 ? 1 : 0)) * charWidth;
                    if (line > 0 && line + w > maxWidth) {
                        lines++;
                        widest = Math.Max(widest, line);
                        line = word.Length * charWidth;
                    } else {
                        line += w;
                    }
                }
                widest = Math.Max(widest, line);
            }
            int height = (int)Math.Ceiling(lines * TextSize * 1.2f);
            SetMeasuredDimension(DefaultSize((int)Math.Ceiling(widest), widthMeasureSpec), DefaultSize(height, heightMeasureSpec));
        }

        public enum BufferType
        {
            Normal = 0,
            Spannable = 1,
            Editable = 2,
        }
    }

    [Register("android/widget/EditText", DoNotGenerateAcw = true)]
    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    [Register("android/widget/Toast", DoNotGenerateAcw = true)]
    public class Toast : Java.Lang.Object
    {
        static readonly System.Collections.Generic.List<string> shown = new System.Collections.Generic.List<string>();

        Toast(string text, ToastLength duration)
        {
            Text = text;
            Duration = duration;
        }

        public string Text { get; }
        public ToastLength Duration { get; }

        /// <summary>The texts of the toasts shown so far, oldest first.</summary>
        public static System.Collections.Generic.IReadOnlyList<string> Shown
        {
            get {
                lock (shown)
                    return shown.ToArray();
            }
        }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text ?? "", duration);

        public void Show()
        {
            lock (shown)
                shown.Add(Text);
        }
    }
}
