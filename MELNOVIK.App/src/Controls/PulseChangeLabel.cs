using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
	/// <summary>
	/// Label showing Value. A change between two non-empty values while visible pulses: it scales
	/// up, swaps the text, then scales back.
	/// </summary>
	public class PulseChangeLabel : Label
	{
		#region Private Properties
		bool _isPulsing = false;
		string _pulseNewText = null;
		/// <summary>
		/// Set once the pulse has read _pulseNewText. Before that, writing _pulseNewText is enough.
		/// After it, Text must be set directly.
		/// </summary>
		bool _pulseNewTextAlreadySet = false;
		#endregion
		#region Bindable Properties

		public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(string), typeof(PulseChangeLabel), propertyChanged: ValuePropertyChanged);

		public string Value
		{
			get { return (string)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		public static readonly BindableProperty TextColorNormalProperty = BindableProperty.Create(nameof(TextColorNormal), typeof(Color), typeof(PulseChangeLabel), default(Color), propertyChanged: TextColorNormalPropertyChanged);

		public Color TextColorNormal
		{
			get { return (Color)GetValue(TextColorNormalProperty); }
			set { SetValue(TextColorNormalProperty, value); }
		}

		public static readonly BindableProperty TextColorPulsedProperty = BindableProperty.Create(nameof(TextColorPulsed), typeof(Color), typeof(PulseChangeLabel), default(Color), propertyChanged: TextColorPulsedPropertyChanged);

		public Color TextColorPulsed
		{
			get { return (Color)GetValue(TextColorPulsedProperty); }
			set { SetValue(TextColorPulsedProperty, value); }
		}

		static void ValuePropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var label = (PulseChangeLabel)bindable;
			string oldStr = (string)oldValue;
			string newStr = (string)newValue;

			// The first value, a clear to empty, or a hidden label sets Text without a pulse.
			if (label.IsVisible && !string.IsNullOrEmpty(oldStr) && !string.IsNullOrEmpty(newStr))
			{
				label.PulseChangeText(newStr);
				return;
			}

			// If PulseChangeText() has already started, it will end up assigning
			// _pulseNewText to the newValue being set. But if the text value 
			// is set during the pulse, we want to override that and just set
			// value immediately.
			if (label._isPulsing)
			{
				if (label._pulseNewTextAlreadySet)
				{
					label.Text = newStr;
					return;
				}

				label._pulseNewText = newStr;
				return;
			}

			label.Text = newStr;
		}

		static void TextColorNormalPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var label = (PulseChangeLabel)bindable;

			// During a pulse, the new normal colour is applied when the pulse ends.
			if (!label._isPulsing)
			{
				label.TextColor = label.TextColorNormal;
			}
		}

		/// <summary>
		/// TextColorPulsed is only read when a pulse starts.
		/// </summary>
		static void TextColorPulsedPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
		}

		async void PulseChangeText(string newText)
		{
			if (_isPulsing)
			{
				// If already pulsing, just set the new text immediately, so
				// that if the user has changed it, they know what the new value is.
				if (_pulseNewTextAlreadySet)
				{
					this.Text = newText;
				}
				else
				{
					_pulseNewText = newText;
				}
				return;
			}

			_isPulsing = true;
			_pulseNewText = newText;
			_pulseNewTextAlreadySet = false;

			try
			{

				TextColor = TextColorPulsed;
				// The scale-up takes 150 ms and the scale-down another 150 ms, with a 75 ms hold
				// between.
				await this.ScaleTo(1.25, 150);
				Text = _pulseNewText;
				_pulseNewTextAlreadySet = true;
				await Task.Delay(75);
				await this.ScaleTo(1, 150);
				TextColor = TextColorNormal;
			}
			finally
			{
				// Reset even if an animation throws, so later changes can pulse again.
				_isPulsing = false;
			}
		}
		#endregion
	}
}
