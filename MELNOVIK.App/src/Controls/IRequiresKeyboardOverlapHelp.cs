namespace MELNOVIK.Controls
{
	/// <summary>
	/// Interface to aid with keyboard overlap.
	/// </summary>
	public interface IRequiresKeyboardOverlapHelp
	{
		/// <summary>
		/// Call this on the Phone to offset window
		/// </summary>		
		void KeyboardShift(double translateY);

		/// <summary>
		/// Call this on the Phone to unhift the window
		/// </summary>
		void KeyboardUnshift();
	}
}
