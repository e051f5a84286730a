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
			{
				propertyChanged += value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				propertyChanged -= value;
			}
		}

		/// <summary>
		/// CallerMemberName fills propertyName with the calling member's name, so a property setter
		/// can call this with no argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{	
			// The delegate is copied to a local so that a handler removed on another thread after
			// the null check cannot leave it null at the call; the arguments are only built when
			// someone is listening.
			PropertyChangedEventHandler handler = propertyChanged;

			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected NotifyPropertyChanged()
		{
		}
	}
}
