using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace PELNEREN.MVVM
{
	/// <summary>
	/// Base for observable types: derived classes raise PropertyChanged by calling
	/// OnPropertyChanged.
	/// </summary>
	public abstract class NotifyPropertyChanged : INotifyPropertyChanged
	{
		private PropertyChangedEventHandler propertyChanged;

		public event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{}
		}

		/// <summary>
		/// CallerMemberName fills propertyName with the calling member's name, so a property setter
		/// can call this with no argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{	
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected NotifyPropertyChanged()
		{
		}
	}
}
