/*
 * Turns taps on ListView items into calls of a bindable ICommand, with the tapped item as the
 * parameter. On attach it subscribes to ItemTapped and BindingContextChanged and copies the list's
 * BindingContext, so a Command binding resolves against the list's context. Detaching reverses all
 * three steps.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace MELNOVIK.Behaviors
{
	public class ListViewItemTappedCommand : Behavior<ListView>
	{
		public static readonly BindableProperty CommandProperty = BindableProperty.Create(
			nameof(Command),
			typeof(ICommand),
			typeof(ListViewItemTappedCommand),
			null);

		public ICommand Command
		{
			get { return (ICommand)GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}

		public ListView AssociatedObject { get; private set; }

		protected override void OnAttachedTo(ListView bindable)
		{
			base.OnAttachedTo(bindable);
			AssociatedObject = bindable;
			AssociatedObject.BindingContextChanged += AssociatedObject_BindingContextChanged;
			AssociatedObject.ItemTapped += AssociatedObject_ItemTapped;
			BindingContext = AssociatedObject.BindingContext;
		}

		protected override void OnDetachingFrom(ListView bindable)
		{
			base.OnDetachingFrom(bindable);
			if (AssociatedObject != null)
			{
				BindingContext = null;
				AssociatedObject.BindingContextChanged -= AssociatedObject_BindingContextChanged;
				AssociatedObject.ItemTapped -= AssociatedObject_ItemTapped;
				AssociatedObject = null;
			}
		}

		void AssociatedObject_BindingContextChanged(object sender, EventArgs e)
		{
			OnBindingContextChanged();
			// Keeps the behavior's context the same as the list's whenever the list's context is
			// replaced.
			BindingContext = AssociatedObject.BindingContext;
		}

		void AssociatedObject_ItemTapped(object sender, ItemTappedEventArgs e)
		{
			ListView view = (ListView)sender;
			ICommand cmd = this.Command;
			// With no command bound, a tap returns early and leaves the selection unchanged.
			if (cmd == null)
				return;

			// Both branches clear SelectedItem, but only an item that CanExecute accepts is passed
			// to Execute.
			if (cmd.CanExecute(e.Item))
			{
				view.SelectedItem = null;
				cmd.Execute(e.Item);
			}
			else
				view.SelectedItem = null;
		}
	}
}
