/*
 * Caps a login entry's text length by reverting any change that would go past MaxLength.
 */
using Xamarin.Forms;

namespace MELNOVIK.Behaviors
{
    public class EntryLengthValidatorBehavior : Behavior<MELNOVIK.Controls.LoginEntry>
    {
        /// <summary>
        /// Defaults to 0 when never set, so any non-empty text is then rejected.
        /// </summary>
        public int MaxLength { set; private get; }

        protected override void OnAttachedTo(Controls.LoginEntry bindable)
        {
            bindable.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(bindable);
        }
        protected override void OnDetachingFrom(Controls.LoginEntry bindable)
        {
            bindable.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(bindable);
        }
        void OnEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            // The whole edit is undone, not trimmed: pasting 12 characters into an empty entry
            // with MaxLength 10 restores the empty text.
            if (e.NewTextValue != null && e.NewTextValue.Length > MaxLength)
                (sender as Entry).Text = e.OldTextValue;
        }
    }
}
