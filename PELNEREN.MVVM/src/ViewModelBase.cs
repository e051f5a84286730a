/*
 * Base for view models that inherits property-change raising. It keeps one static ServiceLocator
 * shared by every subclass and tracks busy state through IsBusy and BusyMessage, backed by a list
 * of busy messages. AddBusy and RemoveBusy each take a message.
 */
using System.Collections.Generic;
using System.Dynamic;
using Xamarin.Forms;
using System.Runtime.CompilerServices;
using System.Resources;

namespace PELNEREN.MVVM
{
	public abstract class ViewModelBase : NotifyPropertyChanged
	{
		private static ServiceLocator serviceLocator;

		private List<string> _BusyMessageList;
		private bool _IsBusy = false;
		private string _BusyMessage;

		/// <summary>
		/// Empty by default, so an override needs no base call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void OnViewRemoved()
		{}

		/// <summary>
		/// Static and get-only, so there is one value for all view models, which only a static
		/// initializer or the static constructor can set.
		/// </summary>
		public static ServiceLocator ServiceLocator
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		public bool IsBusy
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {}
		}

		public string BusyMessage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void AddBusy(string message)
		{}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RemoveBusy(string message)
		{}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ViewModelBase()
		{}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ViewModelBase()
		{}
	}
}
