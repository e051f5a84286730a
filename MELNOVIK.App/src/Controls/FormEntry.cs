using System;
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public partial class FormEntry : Entry
    {
        public FormEntry()
        {
            this.TextChanged += FormEntry_TextChanged;
        }

        /// <summary>
        /// HasError is recomputed on every change; null text counts as valid, and only length above
        /// MaxLength flags an error.
        /// </summary>
        private void FormEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (this.Text != null && this.Text.Length > this.MaxLength)
                {
                    this.HasError = true;

                    return;
                }

                this.HasError = false;
            }
            catch (Exception ex)
            {
                // Any exception is only logged, leaving HasError unchanged.
                Console.WriteLine(ex.StackTrace);
            }
        }

        public View NextView { set { this.NextItem = value; } }

        public static readonly BindableProperty HasErrorProperty =
            BindableProperty.Create(nameof(HasError), typeof(bool), typeof(FormEntry), false);

        /// <summary>
        /// True while the text is longer than MaxLength; styles and triggers read it.
        /// </summary>
        public bool HasError
        {
            get => (bool)GetValue(HasErrorProperty);
            set => SetValue(HasErrorProperty, value);
        }

        /// <summary>
        /// The view that Return moves the focus to (see EntryNextOnReturnBehavior).
        /// </summary>
        public View NextItem { get; set; }
    }
}
