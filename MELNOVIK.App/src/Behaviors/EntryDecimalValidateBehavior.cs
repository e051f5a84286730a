/*
 * Restricts a custom entry to a decimal amount while the user types. Each text change is filtered
 * to digits and dots, then checked. Text that fails the check loses its last character, and that
 * change is checked again on the next TextChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;

namespace MELNOVIK.Behaviors
{
    public class EntryDecimalValidateBehavior : Behavior<MELNOVIK.Controls.CustomEntry>
    {
        /// <summary>
        /// Most digits allowed after the decimal point; cashier amounts are in cents.
        /// </summary>
        public int DecimalPlaces { get; set; } = 2;

        protected override void OnAttachedTo(Controls.CustomEntry bindable)
        {
            bindable.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(Controls.CustomEntry bindable)
        {
            bindable.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(bindable);
        }

        void OnEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            // Empty or whitespace-only input becomes an empty string, which skips all later
            // checks.
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                (sender as Entry).Text = "";
                return;
            }

            /// Validate the currency value.
            decimal result = 0;
            // char.IsNumber accepts any Unicode numeric character, not only 0-9. Every other
            // character, including a minus sign or a comma, is dropped.
            var digits = new string((sender as Entry).Text.Where(c => (char.IsNumber(c) || c.Equals('.'))).ToArray());
            if (digits != (sender as Entry).Text)
            {
                // The filtered text comes back through TextChanged and is checked then.
                (sender as Entry).Text = digits;
                return;
            }

            var val = (sender as Entry).Text;
            // Leading zeros are trimmed only for the check: "007" is checked as "7" but stays
            // "007" in the entry.
            val = val.TrimStart('0');

            // Cuts the last character when the fraction is longer than DecimalPlaces, only zeros
            // were typed, or the text will not parse. Example: "12.345" becomes "12.34"; "1.2.3"
            // becomes "1.2.", fails again on the next pass, and settles at "1.2".
            if (((sender as Entry).Text.Split('.').Length == 2 && (sender as Entry).Text.Split('.')[1].Length > DecimalPlaces)
                || string.IsNullOrWhiteSpace(val)
                || !decimal.TryParse(val, out result))
                (sender as Entry).Text = (sender as Entry).Text.Remove((sender as Entry).Text.Length - 1).ToString();
        }
    }
}
