using System;

using Xamarin.Forms;

namespace MELNOVIK.Behaviors
{
    public class EntryNextOnReturnBehavior : Behavior<MELNOVIK.Controls.FormEntry>
    {
        protected override void OnAttachedTo(BindableObject bindable) => (bindable as Controls.FormEntry).Completed += _associatedObject_Completed;

        protected override void OnDetachingFrom(BindableObject bindable) => (bindable as Controls.FormEntry).Completed -= _associatedObject_Completed;

        /// <summary>
        /// Return moves on only when the behavior's BindingContext is an XFContentPage. Otherwise,
        /// or when RequestNavigation is null, the key does nothing.
        /// </summary>
        void _associatedObject_Completed(object sender, EventArgs e)
        {
            if (BindingContext != null && BindingContext is PELNEREN.MVVM.Mobile.ViewModel.XFContentPage)
            {
                var page = BindingContext as PELNEREN.MVVM.Mobile.ViewModel.XFContentPage;
                page.CurrentViewsetReactionPage.FollowingPage.RequestNavigation?.Invoke();
            }
        }
    }
}
