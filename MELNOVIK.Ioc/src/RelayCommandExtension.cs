/*
 * Gives toolkit relay commands RaiseCanExecuteChanged extension methods, each forwarding to
 * NotifyCanExecuteChanged so bound controls re-query CanExecute.
 */
using System;
using CommunityToolkit.Mvvm.Input;

namespace MELNOVIK.Ioc
{
    public static class RelayCommandExtension
    {
        public static void RaiseCanExecuteChanged(this RelayCommand relayCommand)
        {
            relayCommand.NotifyCanExecuteChanged();
        }

        public static void RaiseCanExecuteChanged<T>(this RelayCommand<T> relayCommand) where T : class
        {
            relayCommand.NotifyCanExecuteChanged();
        }

        /// <summary>
        /// The class constraint above rules out enum arguments, and overloads cannot differ only by
        /// constraints, so enum-typed commands get this separately named method.
        /// </summary>
        public static void RaiseCanExecuteChangedForEnum<T>(this RelayCommand<T> relayCommand) where T : System.Enum
        {
            relayCommand.NotifyCanExecuteChanged();
        }
    }
}
