/*
 * Wraps one DeconstructedDate as its validated value. When AutoValidate is on, it reruns Validate
 * on every change notice the date raises, including edits to a single part.
 */
using MELNOVIK.MVVM;
using System.ComponentModel;

namespace MELNOVIK.Validation
{
	public class ValidatableDeconstructedDate : ValidatableObject<DeconstructedDate>
	{
		private readonly DeconstructedDate _date = new DeconstructedDate();

		public ValidatableDeconstructedDate(bool autoValidate = true) : base(autoValidate)
		{
			Value = _date;
			_date.PropertyChanged += _date_PropertyChanged;
		}

		private void _date_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (AutoValidate)
			{
				Validate();
			}
		}
	}
}
