using System;

using Xamarin.Forms;

namespace MELNOVIK.Behaviors
{
    public class EntryNextOnReturnBehavior : Behavior<MELNOVIK.Controls.FormEntry>
    {
        protected override void OnAttachedTo(BindableObject bindable) => (bindable as Controls.FormEntry).Completed += _associatedObject_Completed;

        protected override void OnDetachingFrom(BindableObject bindable) => (bindable as Controls.FormEntry).Completed -= _associatedObject_Completed;

        /// <summary>
        /// Return moves the focus to the entry's NextItem (its NextView). Without one the key does
        /// nothing.
        /// </summary>
        void _associatedObject_Completed(object sender, EventArgs e)
        {
            (sender as Controls.FormEntry)?.NextItem?.Focus();
        }
    }
}
