/*
 * Watches an attached ListView and, each time its IsRefreshing turns false, sets it true and then
 * false again after two 50 ms pauses. Attaching subscribes to PropertyChanged, and detaching
 * unsubscribes and clears AssociatedObject.
 */
using Xamarin.Forms;
using System.Threading.Tasks;

namespace MELNOVIK.Behaviors
{
	public class JiggleIsRefreshingBehavior : Behavior<ListView>
	{
		public ListView AssociatedObject { get; private set; }

		/// <summary>
		/// Set while a toggle runs, so the property changes this handler causes itself don't start
		/// another toggle.
		/// </summary>
		private bool _jigglingIsRefreshing = false;

		protected override void OnAttachedTo(ListView bindable)
		{
			base.OnAttachedTo(bindable);
			AssociatedObject = bindable;
			AssociatedObject.PropertyChanged += AssociatedObject_PropertyChanged;
		}

		protected override void OnDetachingFrom(ListView bindable)
		{
			base.OnDetachingFrom(bindable);
			if (AssociatedObject != null)
			{
				AssociatedObject.PropertyChanged -= AssociatedObject_PropertyChanged;
				AssociatedObject = null;
			}
		}

		async void AssociatedObject_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == ListView.IsRefreshingProperty.PropertyName &&
				!AssociatedObject.IsRefreshing &&
				!_jigglingIsRefreshing)
			{
				_jigglingIsRefreshing = true;
				try
				{
					// Without at least a 25ms delay we'll miss jiggling the display.
					await Task.Delay(50);
					AssociatedObject.IsRefreshing = true;
					await Task.Delay(50);
					// This raises PropertyChanged again while the flag is still set, so the
					// handler ignores it.
					AssociatedObject.IsRefreshing = false;
				}
				finally
				{
					_jigglingIsRefreshing = false;
				}
			}
		}
	}
}
