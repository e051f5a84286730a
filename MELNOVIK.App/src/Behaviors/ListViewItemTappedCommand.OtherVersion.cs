/*
 * Turns a tap on a ListView item into a command call, then clears the selection. The default
 * command treats the tapped item as a Page and pushes it onto ReactionPage.AppShell's navigation
 * on the main thread. The list's binding context is mirrored onto the behavior whenever it
 * changes.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace MELNOVIK.Behaviors
{
    public class ListViewItemTappedCommand : Behavior<ListView>
    {
        public ListView AssociatedObject { get; private set; }

        /// <summary>
        /// Settable only, so setting it replaces the navigation default. A Command&lt;object&gt;
        /// built with just an execute action reports CanExecute as true.
        /// </summary>
        public ICommand Command { set; private get; } = new Command<object>(param =>
        {
            try
            {
                // The cast yields null for items that are not pages. The returned task is not
                // awaited, so the catch sees only exceptions thrown while scheduling the call.
                Xamarin.Essentials.MainThread.InvokeOnMainThreadAsync(() => PELNEREN.MVVM.Mobile.ViewModel.ReactionPage.AppShell?.PushAsync(param as Xamarin.Forms.Page));
            }
            catch (Exception ex)
            {
                // The alert appears on the top page of MainPage's navigation stack when there is
                // one, otherwise on MainPage itself.
                Device.BeginInvokeOnMainThread(async () => await (MELNOVIK.App.Current.MainPage != null && MELNOVIK.App.Current.MainPage.Navigation != null && MELNOVIK.App.Current.MainPage.Navigation.NavigationStack != null && MELNOVIK.App.Current.MainPage.Navigation.NavigationStack.Count > 0 && MELNOVIK.App.Current.MainPage.Navigation.NavigationStack[MELNOVIK.App.Current.MainPage.Navigation.NavigationStack.Count - 1] != null ? MELNOVIK.App.Current.MainPage.Navigation.NavigationStack[MELNOVIK.App.Current.MainPage.Navigation.NavigationStack.Count - 1] : MELNOVIK.App.Current.MainPage).DisplayAlert("Oops", $"Sorry, and error occurred while trying to select a cell: {ex.LongestMessage() ?? ex.ToString()}", "Cancel"));
            }
        });

        protected override void OnAttachedTo(ListView bindable)
        {
            AssociatedObject = bindable;
            AssociatedObject.BindingContextChanged += AssociatedObject_BindingContextChanged;
            AssociatedObject.ItemTapped += AssociatedObject_ItemTapped;
            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(ListView bindable)
        {
            bindable.BindingContextChanged -= AssociatedObject_BindingContextChanged;
            base.OnDetachingFrom(bindable);
            // ItemTapped is unhooked through the stored list, BindingContextChanged through the
            // argument.
            AssociatedObject.ItemTapped -= AssociatedObject_ItemTapped;
        }

        void AssociatedObject_BindingContextChanged(object sender, EventArgs e) => BindingContext = ((BindableObject)sender).BindingContext;

        void AssociatedObject_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (Command.CanExecute(e.Item))
                Command.Execute(e.Item);

            // Removes the selection highlight after every tap, whether or not the command ran.
            AssociatedObject.SelectedItem = null;
        }
    }
}
