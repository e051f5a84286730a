/*
 * A box view sized to the inset that SafeInsetSize reports for its chosen edge, never smaller than
 * MinSize. Any change to Edge or MinSize recomputes the size through UpdateSize. For top and
 * bottom edges this sets the height, and for any other edge it sets the width.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public class SafeInsetSpacer : BoxView
    {
        public static readonly BindableProperty EdgeProperty =
            BindableProperty.Create(
                propertyName: nameof(Edge),
                returnType: typeof(Edge),
                declaringType: typeof(SafeInsetSpacer),
                propertyChanged: UpdateSize);

        public static readonly BindableProperty MinSizeProperty =
            BindableProperty.Create(
                propertyName: nameof(MinSize),
                returnType: typeof(double),
                declaringType: typeof(SafeInsetSpacer),
                defaultValue: 0.0,
                propertyChanged: UpdateSize);

        public Edge Edge
        {
            get => (Edge)this.GetValue(SafeInsetSpacer.EdgeProperty);
            set => this.SetValue(SafeInsetSpacer.EdgeProperty, value);
        }

        public double MinSize
        {
            get => (double)this.GetValue(SafeInsetSpacer.MinSizeProperty);
            set => this.SetValue(SafeInsetSpacer.MinSizeProperty, value);
        }

        public SafeInsetSpacer()
        {
            // Sizes the spacer once, using the default Edge and a MinSize of 0.0, before any
            // property is set.
            this.UpdateSize();
        }

        private static void UpdateSize(BindableObject bindable, object oldValue, object newValue)
        {
            ((SafeInsetSpacer)bindable).UpdateSize();
        }

        public void UpdateSize()
        {
            var edge = (Edge)this.GetValue(SafeInsetSpacer.EdgeProperty);
            var minSize = (double)this.GetValue(SafeInsetSpacer.MinSizeProperty);

            double insetSize = edge.SafeInsetSize();

            // MinSize acts as a floor: an inset of 0 with MinSize 20 gives 20, and an inset of 44
            // with MinSize 20 keeps 44.
            if (insetSize < minSize)
            {
                insetSize = minSize;
            }

            if (edge == Edge.Top || edge == Edge.Bottom)
            {
                this.HeightRequest = insetSize;
            }
            else
            {
                this.WidthRequest = insetSize;
            }
        }
    }
}
