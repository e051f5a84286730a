/*
 * A label that flashes its text color whenever Value changes. The new text appears at once, and
 * the color animates to TextColorPulsed and then back to TextColorNormal. TextColorNormal also
 * sets TextColor immediately when it changes, while TextColorPulsed is read only when a pulse
 * starts.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public class PulseChangeLabel : Label
    {
        public string Value
        {
            set => SetValue(ValueProperty, value);
        }
        public Color TextColorNormal
        {
            set => SetValue(TextColorNormalProperty, value);
        }
        public Color TextColorPulsed
        {
            set => SetValue(TextColorPulsedProperty, value);
        }

        public PulseChangeLabel()
        {
        }
        
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(
                propertyName: nameof(Value),
                returnType: typeof(string),
                declaringType: typeof(PulseChangeLabel),
                propertyChanged: ValuePropertyChanged);

        public static readonly BindableProperty TextColorNormalProperty =
            BindableProperty.Create(
                propertyName: nameof(TextColorNormal),
                returnType: typeof(Color),
                declaringType: typeof(PulseChangeLabel),
                propertyChanged: TextColorNormalPropertyChanged);

        public static readonly BindableProperty TextColorPulsedProperty =
            BindableProperty.Create(
                propertyName: nameof(TextColorPulsed),
                returnType: typeof(Color),
                declaringType: typeof(PulseChangeLabel),
                propertyChanged: TextColorPulsedPropertyChanged);

        private static void ValuePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as PulseChangeLabel)?.PulseChangeText((string)newValue);
        }

        private static void TextColorNormalPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var target = bindable as PulseChangeLabel;
            
            if(target != null)
            {
                // Applies the resting color right away, so the label shows it before any pulse.
                target.TextColor = (Color)newValue;
            }
        }

        private static void TextColorPulsedPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // We don't really care about this value because this won't frequently 
            // be set. Ever really, I suppose. But this is here so people implementing PulseChangeLabel knows 
            // that the color the label will animate to is determined by the TextColorPulsedProperty.
        }
        
        /// <summary>
        /// The calling callback does not await this async void method, so the property change
        /// returns while the animation is still running.
        /// </summary>
        private async void PulseChangeText(string newText)
        {
            // The text changes before the color animation starts, so the new value stays readable
            // throughout the pulse.
            this.Text = newText;

            // Each color is read from GetValue when its step starts, so the return step uses
            // TextColorNormal as it stands after the first step finishes.
            await this.TextColorTo((Color)GetValue(TextColorPulsedProperty), 500);
            await this.TextColorTo((Color)GetValue(TextColorNormalProperty), 500);
        }
    }
}
