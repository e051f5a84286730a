/*
 * A colored box that shows a checkmark when its value is true. Changing either Color or Value runs
 * Update, which rewrites both the background and the checkmark's visibility from their current
 * values.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public partial class PossessionIndicator : ContentView
    {
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(
                propertyName: nameof(Color),
                returnType: typeof(Color),
                declaringType: typeof(PossessionIndicator),
                propertyChanged: ColorPropertyChanged);
        public Color Color
        {
            set => SetValue(ColorProperty, value);
        }
        private static void ColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as PossessionIndicator)?.Update();
        }

        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(
                propertyName: nameof(Value),
                returnType: typeof(bool),
                declaringType: typeof(PossessionIndicator),
                propertyChanged: ValuePropertyChanged);
        public bool Value
        {
            set => SetValue(ValueProperty, value);
        }
        /// <summary>
        /// Both callbacks share Update, so setting Value also reapplies the background color.
        /// </summary>
        private static void ValuePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as PossessionIndicator)?.Update();
        }
        
        public PossessionIndicator()
        {
            InitializeComponent();
        }

        void Update()
        {
            // Until Color or Value first changes, Update has not run, so the background and
            // checkmark keep their initial state.
            this.BackgroundColor = (Color)GetValue(ColorProperty);

            this.TheCheckmark.IsVisible = (bool)GetValue(ValueProperty);
        }
    }
}
