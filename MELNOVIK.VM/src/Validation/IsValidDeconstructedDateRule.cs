/*
 * Fails only when month, day and year are all filled in but Date cannot build a DateTime from
 * them, for example month 13. Partly empty input passes.
 */
using MELNOVIK.MVVM;
using MELNOVIK.Validation;

namespace MELNOVIK.Validation
{
	public class IsValidDeconstructedDateRule : IValidationRule<DeconstructedDate>
	{
		public string ValidationMessage { get; set; }

		public bool Check(DeconstructedDate value)
		{
			if (!string.IsNullOrWhiteSpace(value.Month) && 
				!string.IsNullOrWhiteSpace(value.Day) &&
				!string.IsNullOrWhiteSpace(value.Year))
			{
				return value.Date != null;
			}
			return true;
		}
	}
}
