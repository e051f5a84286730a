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
    }
}
