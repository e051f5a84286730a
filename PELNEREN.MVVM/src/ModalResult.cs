/*
 * Outcomes a modal can end with; None is 0, so also the default.
 */
namespace PELNEREN.MVVM
{
	public enum ModalResult
	{
		None,
		OK,
		Cancel,
		Yes,
		No,
		Ignore,
		Abort,
		Retry
	}
}
