/*
 * Ends a RadListView pull-to-refresh by asking the binding context to refresh itself, but only
 * when it implements IRefreshable and CanRefresh allows it. Attach and detach follow the same
 * pattern as the item-tap behavior, and the copied context is what the refresh handler inspects.
 */
using System;

using System.Threading.Tasks;

using Xamarin.Forms;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.DataControls.ListView;
using System.Diagnostics;
using MELNOVIK.ViewModels;

namespace MELNOVIK.Behaviors
{
	public class RadListViewPullToRefreshBehavior : Behavior<RadListView>
	{
		public RadListView AssociatedObject { get; private set; }

		protected override void OnAttachedTo(RadListView bindable)
		{
			base.OnAttachedTo(bindable);

			AssociatedObject = bindable;
			AssociatedObject.BindingContextChanged += AssociatedObject_BindingContextChanged;
			AssociatedObject.RefreshRequested += AssociatedObject_RefreshRequested;
			BindingContext = AssociatedObject.BindingContext;
		}

		protected override void OnDetachingFrom(RadListView bindable)
		{
			base.OnDetachingFrom(bindable);

			if (AssociatedObject != null)
			{
				BindingContext = null;
				AssociatedObject.BindingContextChanged -= AssociatedObject_BindingContextChanged;
				AssociatedObject.RefreshRequested -= AssociatedObject_RefreshRequested;
				AssociatedObject = null;
			}
		}

		private void AssociatedObject_BindingContextChanged(object sender, EventArgs e)
		{
			OnBindingContextChanged();
			BindingContext = AssociatedObject.BindingContext;
		}

		private async void AssociatedObject_RefreshRequested(object sender, PullToRefreshRequestedEventArgs e)
		{
			var minDuration = TimeSpan.FromMilliseconds(750);
			var sw = new Stopwatch();
			sw.Start();

			if (BindingContext is IRefreshable vm)
			{
				if (vm.CanRefresh())
				{
					await vm.Refresh();
				}
			}

			// The indicator is ended even when no refresh ran, such as when the context is not
			// IRefreshable.
			sw.Stop();

			// On iOS the indicator stays at least 750 ms: a refresh taking 200 ms waits another
			// 550 ms.
			if (Device.RuntimePlatform == Device.iOS && sw.Elapsed < minDuration)
				await Task.Delay(minDuration - sw.Elapsed);

			// The behavior may have been detached during the awaits, which nulls AssociatedObject.
			AssociatedObject?.EndRefresh(false);
		}
	}
}
