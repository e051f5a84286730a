/*
 * Shows a left-pointing triangle that is filled with Color when Value is true and transparent when
 * it is false. A PathImage filling the view draws the shape. Both bindable properties go through
 * Update, which changes only the fill color.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
	public class PossessionIndicator : ContentView
	{
		#region Private Properties
		private readonly PathImage _pathImage;
		#endregion
		#region Constructor
		public PossessionIndicator()
		{
			// The triangle's bounds are 0.75 wide by 1 tall, so PathImage fits it by height
			// whenever the view is wider than that ratio. No stroke width is set, so only the fill
			// is drawn.
			_pathImage = new PathImage
			{
				Path = "M 0.75 0 L 0 0.5 L 0.75 1 Z",
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Fill,
			};

			Content = _pathImage;

			// Change handlers do not fire for default values, so this call applies the defaults:
			// Value is false, so the triangle starts transparent.
			Update();
		}
		#endregion
		#region Bindable Properties
		public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(PossessionIndicator), Color.White,
																						propertyChanged: ColorPropertyChanged);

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

		private static void ColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var possesionIndicator = bindable as PossessionIndicator;
			possesionIndicator?.Update();
		}
		public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(bool), typeof(PossessionIndicator), false,
																						propertyChanged: ValuePropertyChanged);

		public bool Value
		{
			get
			{
				return (bool)GetValue(ValueProperty);
			}
			set
			{
				SetValue(ValueProperty, value);
			}
		}

		private static void ValuePropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var possesionIndicator = bindable as PossessionIndicator;
			possesionIndicator?.Update();
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Color.Transparent here refers to the Xamarin.Forms type, not to the Color property.
		/// </summary>
		private void Update()
		{
			_pathImage.FillColor = Value ? Color : Color.Transparent;
		}
		#endregion
	}
}
