/*
 * Draws three small circles in a row to show a baseball out count from 0 to 3. Each circle is a
 * PathImage built once in the constructor and kept in a field. Changing either Outs or Color calls
 * Update, which chooses each circle's visibility and fill from Outs. Update then applies the
 * current Color through UpdateOutPath. Recorded outs are drawn as filled circles and remaining
 * outs as outlines, while any count outside 0 to 3 hides all three.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public class BaseballOutsVisualizer : ContentView
    {
        private readonly PathImage _pathOut1;
        private readonly PathImage _pathOut2;
        private readonly PathImage _pathOut3;

        public BaseballOutsVisualizer()
        {
            var layout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 2
            };

            _pathOut1 = CreatePathImage();
            _pathOut2 = CreatePathImage();
            _pathOut3 = CreatePathImage();

            layout.Children.Add(_pathOut1);
            layout.Children.Add(_pathOut2);
            layout.Children.Add(_pathOut3);

            Content = layout;
        }

        public Color Color
        {
            get
            {
                return (Color)GetValue(ColorProperty);
            }
            set
            {
                SetValue(ColorProperty, value);
            }
        }

        public int Outs
        {
            get
            {
                return (int)GetValue(OutsProperty);
            }
            set
            {
                SetValue(OutsProperty, value);
            }
        }

        /// <summary>
        /// White by default. Changing it re-runs Update, so both filled and outlined circles pick
        /// up the new colour.
        /// </summary>
        public static readonly BindableProperty ColorProperty =
          BindableProperty.Create("Color", typeof(Color), typeof(BaseballOutsVisualizer), Color.White, BindingMode.TwoWay,
                                propertyChanged: ColorPropertyChanged);

        /// <summary>
        /// Defaults to -1, a value Update treats like any other count outside 0 to 3.
        /// </summary>
        public static readonly BindableProperty OutsProperty =
          BindableProperty.Create("Outs", typeof(int), typeof(BaseballOutsVisualizer), -1, BindingMode.TwoWay,
              propertyChanged: OutsPropertyChanged);

        private static void ColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as BaseballOutsVisualizer)?.Update();
        }

        private static void OutsPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as BaseballOutsVisualizer)?.Update();
        }

        /// <summary>
        /// The path starts at (0,4) and draws two half-circle arcs of radius 4, tracing a full
        /// circle that fills the 8 by 8 box.
        /// </summary>
        private PathImage CreatePathImage()
        {
            return new PathImage
            {
                HeightRequest = 8,
                WidthRequest = 8,
                Path = "M 0,4 a 4,4 0 1,0 8,0 a 4,4 0 1,0 -8,0"
            };
        }

        private void Update()
        {
            // Circles fill from left to right. For example, Outs = 2 fills the first two with
            // Color and draws the third as an outline.
            switch (Outs)
            {
                case 0:
                    UpdateOutPath(_pathOut1, true, false);
                    UpdateOutPath(_pathOut2, true, false);
                    UpdateOutPath(_pathOut3, true, false);
                    break;

                case 1:
                    UpdateOutPath(_pathOut1, true, true);
                    UpdateOutPath(_pathOut2, true, false);
                    UpdateOutPath(_pathOut3, true, false);
                    break;

                case 2:
                    UpdateOutPath(_pathOut1, true, true);
                    UpdateOutPath(_pathOut2, true, true);
                    UpdateOutPath(_pathOut3, true, false);
                    break;

                case 3:
                    UpdateOutPath(_pathOut1, true, true);
                    UpdateOutPath(_pathOut2, true, true);
                    UpdateOutPath(_pathOut3, true, true);
                    break;

                // Negative values and values above 3 hide every circle rather than being clamped
                // to the nearest valid count.
                default:
                    UpdateOutPath(_pathOut1, false, false);
                    UpdateOutPath(_pathOut2, false, false);
                    UpdateOutPath(_pathOut3, false, false);
                    break;
            }
        }

        /// <summary>
        /// Reads the Color property at call time, so a colour change only shows after Update runs
        /// again, which ColorPropertyChanged ensures. A hidden circle is fully transparent. A
        /// recorded out is a solid fill with no stroke, and a remaining out is a 1-unit outline
        /// with a transparent interior.
        /// </summary>
        private void UpdateOutPath(PathImage outPath, bool visible, bool value)
        {
            if (!visible)
            {
                outPath.StrokeWidth = 0;
                outPath.StrokeColor = Color.Transparent;
                outPath.FillColor = Color.Transparent;
            }
            else if (value)
            {
                outPath.StrokeWidth = 0;
                outPath.StrokeColor = Color.Transparent;
                outPath.FillColor = Color;
            }
            else
            {
                outPath.StrokeWidth = 1;
                outPath.StrokeColor = Color;
                outPath.FillColor = Color.Transparent;
            }
        }
    }
}
