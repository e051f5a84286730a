/*
 * Shows a date as separate day, month and year entries with a caption and an error label, and
 * passes keyboard focus onward. The caption text also decides what a focus request does: a "Month"
 * row moves focus to its own year entry, and a "Year" row moves it to the view given as NextView.
 * ReturnType is pushed to all three entries at once, and IsValid and ValidationErrors drive the
 * error label.
 */
using System;
using System.Collections.Generic;
using MELNOVIK.Validation;
using Xamarin.Forms;

namespace MELNOVIK.Controls.FormTable
{
    public partial class DeconstructedDateEntryRow : ContentView
    {
        public static readonly BindableProperty DateProperty =
            BindableProperty.Create(
                propertyName: nameof(Date),
                returnType: typeof(DeconstructedDate),
                declaringType: typeof(DeconstructedDateEntryRow));

        public static readonly BindableProperty NextViewProperty =
            BindableProperty.Create(
                propertyName: nameof(NextView),
                returnType: typeof(View),
                declaringType: typeof(DeconstructedDateEntryRow));

        public DeconstructedDateEntryRow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Cancels the requested focus first and then hands it on, so a row whose caption is
        /// neither "Month" nor "Year" just declines focus.
        /// </summary>
        private void DeconstructedDateEntryRow_FocusChangeRequested(object sender, VisualElement.FocusRequestArgs e)
        {
            e.Focus = false;

            if (this.Label.Text == "Month")
            {
                this.YearEntry.IsEnabled = true;
                this.YearEntry.Focus();
            }

            var nextView = (View)GetValue(NextViewProperty);

            if (this.Label.Text == "Year" && nextView != null)
            {
                nextView.IsEnabled = true;
                nextView.Focus();
            }
        }

        public DeconstructedDate Date
        {
            set => SetValue(DateProperty, value);
        }

        public string FieldLabel
        {
            set => this.Label.Text = value;
        }

        public ReturnType ReturnType
        {
            set 
            { 
                this.DayEntry.ReturnType = value;
                this.MonthEntry.ReturnType = value;
                this.YearEntry.ReturnType = value;
            }
        }
        
        public View NextView
        {
            set => SetValue(NextViewProperty, value);
        }

        public bool IsValid
        {
            set => this.ErrorLabel.IsVisible = !value;
        }
        
        public IEnumerable<string> ValidationErrors
        {
            // The value must not be null, because string.Join throws ArgumentNullException for a
            // null sequence.
            set => this.ErrorLabel.Text = string.Join(Environment.NewLine, value);
        }
    }
}
