/*
 * Lets tapping a button supply an amount. The Tapped handler copies the tapped button's Text into
 * AmountValue, a bindable property whose change runs the amountChanged callback. DefinedAmounts is
 * a second bindable property, with callback amountsChanged. Both CLR wrappers are set-only, so
 * current values are read through GetValue or bindings.
 */
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AmountButtonsView : StackLayout
    {
        private ObservableCollection<Button> amountButtonsCollection;
        public static readonly BindableProperty AmountValueProperty = BindableProperty.Create(nameof(AmountValue), typeof(string), typeof(AmountButtonsView), propertyChanged: amountChanged);
        public static readonly BindableProperty DefinedAmountsProperty = BindableProperty.Create(nameof(DefinedAmounts), typeof(ObservableCollection<string>), typeof(AmountButtonsView), propertyChanged: amountsChanged);
        public AmountButtonsView()
        {
            InitializeComponent();
        }

        public String AmountValue
        {
            set => SetValue(AmountValueProperty, value);
        }

        public ObservableCollection<string> DefinedAmounts
        {
            set => SetValue(DefinedAmountsProperty, value);
        }

        /// <summary>
        /// Senders that are not Buttons are ignored. A button's Text, even when null, becomes the
        /// new AmountValue.
        /// </summary>
        public void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (sender is Button button)
            {
                AmountValue = button.Text;
            }
        }
    }
}
