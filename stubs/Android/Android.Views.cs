// Stand-in for the Android SDK's Android.Views namespace (View with its measure pass, ViewGroup, Window and the
// window flags) and Android.Views.InputMethods (InputMethodManager) (no Android SDK can be had here). There is no
// screen: a view measures itself from the measure specs it is given; a window keeps what was set on it. There is no
// soft keyboard either: the input method manager records whether it was asked to show or hide it.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android.Views
{
    [Register("android/view/View", DoNotGenerateAcw = true)]
    public class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }

        /// <summary>The token of the window the view is in (here the view itself stands for it).</summary>
        public Java.Lang.Object WindowToken => this;
        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Context Context { get; }
        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);

        /// <summary>A plain view takes the size it is offered (none when the spec is unspecified).</summary>
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
            => SetMeasuredDimension(DefaultSize(0, widthMeasureSpec), DefaultSize(0, heightMeasureSpec));

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }

        /// <summary>The size a view wanting <paramref name="size"/> gets under the spec.</summary>
        public static int DefaultSize(int size, int measureSpec)
        {
            int specSize = MeasureSpec.GetSize(measureSpec);
            switch (MeasureSpec.GetMode(measureSpec)) {
                case MeasureSpecMode.Exactly: return specSize;
                case MeasureSpecMode.AtMost: return Math.Min(size, specSize);
                default: return size;
            }
        }

        public static class MeasureSpec
        {
            const int ModeMask = unchecked((int)0xC0000000);

            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & ~ModeMask) | ((int)mode & ModeMask);
            public static int GetSize(int measureSpec) => measureSpec & ~ModeMask;
            public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & ModeMask);
        }
    }

    [Register("android/view/ViewGroup", DoNotGenerateAcw = true)]
    public abstract class ViewGroup : View
    {
        protected ViewGroup(Context context) : base(context) { }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 0x40000000,
        AtMost = unchecked((int)0x80000000),
    }

    [Register("android/view/Window", DoNotGenerateAcw = true)]
    public class Window : Java.Lang.Object
    {
        public Window(Context context) { Context = context; }

        public Context Context { get; }
        public WindowManagerFlags Flags { get; private set; }
        public int Width { get; private set; } = ViewGroup.LayoutParams.MatchParent;
        public int Height { get; private set; } = ViewGroup.LayoutParams.MatchParent;
        public Drawable BackgroundDrawable { get; private set; }
        public float DimAmount { get; private set; }
        public Android.Graphics.Color StatusBarColor { get; private set; }

        /// <summary>The window's top-level view; its WindowToken identifies the window.</summary>
        public View DecorView => decorView ?? (decorView = new View(Context));
        View decorView;

        public void SetLayout(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public void AddFlags(WindowManagerFlags flags) => Flags |= flags;
        public void ClearFlags(WindowManagerFlags flags) => Flags &= ~flags;
        public void SetBackgroundDrawable(Drawable drawable) => BackgroundDrawable = drawable;
        public void SetDimAmount(float amount) => DimAmount = amount;
        public void SetStatusBarColor(Android.Graphics.Color color) => StatusBarColor = color;
    }

    public enum WindowFeatures
    {
        NoTitle = 1,
    }

    [Flags]
    public enum WindowManagerFlags
    {
        DimBehind = 0x2,
        Fullscreen = 0x400,
    }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2,
    }

    [Register("android/view/inputmethod/InputMethodManager", DoNotGenerateAcw = true)]
    public sealed class InputMethodManager : Java.Lang.Object
    {
        static InputMethodManager system;

        InputMethodManager() { }

        internal static InputMethodManager System => system == null || system.Handle == IntPtr.Zero ? (system = new InputMethodManager()) : system;

        /// <summary>Whether the soft keyboard is up (it is never shown here).</summary>
        public bool IsSoftInputShown { get; private set; }

        /// <summary>Hides the soft keyboard of the window; true when it was shown.</summary>
        public bool HideSoftInputFromWindow(Java.Lang.Object windowToken, HideSoftInputFlags flags)
        {
            bool shown = IsSoftInputShown && windowToken != null;
            if (windowToken != null)
                IsSoftInputShown = false;
            return shown;
        }
    }
}
