/*
 * Draws up to three out markers for an out count in a chosen colour. A change to either bindable
 * property calls Update. Update shows the first marker at all times and shows each later marker
 * once the one before it is filled. Filled markers take Color and the others are light grey.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public partial class BaseballOutsVisualizer : ContentView
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(BaseballOutsVisualizer), Color.Black, propertyChanged: ColorPropertyChanged);
        /// <summary>
        /// Defaults to 0, which shows only the first marker, in grey.
        /// </summary>
        public static readonly BindableProperty  OutsProperty = BindableProperty.Create(nameof(Outs), typeof(int), typeof(BaseballOutsVisualizer), 0, propertyChanged: OutsPropertyChanged);

        public BaseballOutsVisualizer()
        {
        }

        public Color Color
        {
            private get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public int Outs
        {
            private get => (int)GetValue(OutsProperty);
            set => SetValue(OutsProperty, value);
        }

        private static void ColorPropertyChanged(BindableObject bindable, object oldValue, object newValue) => (bindable as BaseballOutsVisualizer).Update();

        private static void OutsPropertyChanged(BindableObject bindable, object oldValue, object newValue) => (bindable as BaseballOutsVisualizer).Update();

        /// <summary>
        /// With Outs = 2, Out1 and Out2 are visible and coloured, and Out3 is visible but light
        /// grey. Any count above 3 fills all three, and negative counts act like 0.
        /// </summary>
        private void Update()
        {
            var outsNumber = Outs;

            UpdateOutPath(Out1, true, outsNumber >= 1);
            UpdateOutPath(Out2, outsNumber >= 1, outsNumber >= 2);
            UpdateOutPath(Out3, outsNumber >= 2, outsNumber >= 3);
        }

        private void UpdateOutPath(PathImage outPath, bool visible, bool value)
        {
            outPath.IsVisible = visible;
            outPath.Color = value ? Color : Color.LightGray;
        }
    }
}
