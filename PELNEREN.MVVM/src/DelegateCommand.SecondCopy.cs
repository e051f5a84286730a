/*
 * Implements ICommand over delegates that take the command parameter: an action to run and a
 * predicate saying whether it may run. It also holds a cached predicate result and the handlers
 * behind CanExecuteChanged.
 */
using System;
using System.Windows.Input;
using System.Runtime.CompilerServices;

namespace PELNEREN.MVVM
{
	public class DelegateCommand : ICommand
	{
		private Func<object, bool> canExecute;
		private Action<object> executeAction;
		private bool canExecuteCache;
		private EventHandler canExecuteChanged;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DelegateCommand(Action<object> executeAction, Func<object, bool> canExecute)
		{ }

		public event EventHandler CanExecuteChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Execute(object parameter)
		{ }
	}
}
