/*
 * Keeps a ListView's IsRefreshing flag down. Whenever the list reports that IsRefreshing changed,
 * the behavior sets it back to false.
 */
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;

namespace MELNOVIK.Behaviors
{
    /// <summary>
    /// Workaround to the ListView.RefreshCommand issue not firing resulting from no ListView.IsRefreshing propertychanged event
    /// </summary>
    public class JiggleIsRefreshingBehavior : Behavior<ListView>
    {
        public ListView AssociatedObject { get; private set; }

        protected override void OnAttachedTo(ListView bindable)
        {
            // The list is stored so the handler can reach it. Detaching also unhooks through this
            // stored object, not through the argument.
            AssociatedObject = bindable;
            AssociatedObject.PropertyChanged += AssociatedObject_PropertyChanged;
            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(ListView bindable)
        {
            AssociatedObject.PropertyChanged -= AssociatedObject_PropertyChanged;
            base.OnDetachingFrom(bindable);
        }

        async void AssociatedObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsRefreshing")
            {
                // A bindable property raises PropertyChanged only when its value really changes.
                // The second pass therefore finds it already false, and the handler stops.
                AssociatedObject.IsRefreshing = false;
            }
        }
    }
}
