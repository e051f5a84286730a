/*
 * Passes only when month, day and year each hold non-whitespace text. It does not check that the
 * parts form a real date.
 */
using MELNOVIK.MVVM;
using MELNOVIK.Validation;

namespace MELNOVIK.Validation
{
	public class DeconstructedDateRequiredRule : IValidationRule<DeconstructedDate>
	{
		public string ValidationMessage { get; set; }

		public bool Check(DeconstructedDate value)
		{
			return !string.IsNullOrWhiteSpace(value.Month) &&
					!string.IsNullOrWhiteSpace(value.Day) &&
					!string.IsNullOrWhiteSpace(value.Year);
		}
	}
}
