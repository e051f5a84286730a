/*
 * Forwards taps on a RadListView's items to a bindable ICommand, passing the tapped item as the
 * parameter. On attach it subscribes to the list's tap and binding-context events and copies the
 * list's binding context, so a Command binding resolves against the page's view model. On detach
 * it clears that context and removes both handlers.
 */
using System.Windows.Input;

using Xamarin.Forms;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.DataControls.ListView;

namespace MELNOVIK.Behaviors
{
	public class RadListViewItemTappedCommand : Behavior<RadListView>
	{
		public static readonly BindableProperty CommandProperty =
			BindableProperty.Create("Command", typeof(ICommand), typeof(ListViewItemTappedCommand), null,
				BindingMode.OneWay);

		public ICommand Command
		{
			get => (ICommand) GetValue(CommandProperty);
			set => SetValue(CommandProperty, value);
		}

		public RadListView AssociatedObject { get; private set; }

		protected override void OnAttachedTo(RadListView bindable)
		{
			base.OnAttachedTo(bindable);

			AssociatedObject = bindable;
			AssociatedObject.BindingContextChanged += AssociatedObject_BindingContextChanged;
			AssociatedObject.ItemTapped += AssociatedObject_ItemTapped;
			// Copying the context now lets a Command binding resolve at once, not only after the
			// list's next context change.
			BindingContext = AssociatedObject.BindingContext;
		}

		protected override void OnDetachingFrom(RadListView bindable)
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

		void AssociatedObject_BindingContextChanged(object sender, System.EventArgs e)
		{
			OnBindingContextChanged();
			// Keeps the behavior's context in step with the list whenever the list gets a new one.
			BindingContext = AssociatedObject.BindingContext;
		}

		void AssociatedObject_ItemTapped(object sender, ItemTapEventArgs e)
		{
			// Taps without an item are ignored, as are taps while no command is bound.
			if (e.Item == null)
			{
				return;
			}

			var command = Command;

			if (command == null)
			{
				return;
			}

			// Execute runs only when CanExecute accepts the tapped item.
			if (command.CanExecute(e.Item))
			{
				command.Execute(e.Item);
			}
		}
	}
}
