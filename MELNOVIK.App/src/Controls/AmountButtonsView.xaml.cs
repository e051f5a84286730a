/*
 * Shows a row of tappable "+amount" buttons built from DefinedAmounts and adds the tapped amount
 * to the AmountValue string. Setting DefinedAmounts runs its change callback. That callback builds
 * a FlexLayout of black frames, each labelled with the amount prefixed by "+" and wired to
 * TapGestureRecognizer_Tapped. The tap handler reads the number back out of the label text, so the
 * label is where each button's amount is kept. AmountValue binds two-way, so the running total
 * flows back to the bound source.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AmountButtonsView : StackLayout
    {
        public AmountButtonsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null or empty collection builds nothing. Any other new value appends a fresh
        /// FlexLayout to this StackLayout's children. Adding items to an existing collection does
        /// not run this callback, because it only reacts to the property being given a new value.
        /// </summary>
        public static readonly BindableProperty DefinedAmountsProperty =
            BindableProperty.Create(
                "DefinedAmounts",
                typeof(ObservableCollection<string>),
                typeof(AmountButtonsView),
                null,
                BindingMode.TwoWay,
                propertyChanged: (bindable, oldVal, newVal) =>
                {
                    AmountButtonsView control = bindable as AmountButtonsView;
                    ObservableCollection<string> values = (ObservableCollection<string>)newVal;

                    if (values != null && values.Count > 0)
                    {
                        FlexLayout container = new FlexLayout();
                        container.Direction = FlexDirection.Row;
                        container.AlignItems = FlexAlignItems.Center;
                        container.JustifyContent = FlexJustify.SpaceEvenly;
                        container.Margin = 0;
                        container.Padding = 0;
                        foreach (var amount in values)
                        {
                            Frame amtframe = new Frame();
                            amtframe.HasShadow = false;
                            amtframe.Margin = 0;

                            TapGestureRecognizer tgr = new TapGestureRecognizer();
                            // Each frame is wired to this control's own instance handler, so a tap
                            // updates this control's AmountValue.
                            tgr.Tapped += control.TapGestureRecognizer_Tapped;
                            amtframe.GestureRecognizers.Add(tgr);
                            amtframe.BackgroundColor = Color.Black;

                            Label amtLabel = new Label();
                            amtLabel.TextColor = Color.White;
                            // The "+" prefix is stripped again by the tap handler with Remove(0,
                            // 1), so the two must stay in step.
                            amtLabel.Text = "+" + amount;

                            amtframe.Content = amtLabel;
                            container.Children.Add(amtframe);
                        }
                        control.Children.Add(container);
                    }
                });

        public ObservableCollection<string> DefinedAmounts
        {
            get
            {
                return (ObservableCollection<string>)GetValue(DefinedAmountsProperty);
            }
            set
            {
                SetValue(DefinedAmountsProperty, value);
            }
        }

        /// <summary>
        /// Defaults to "0". Its change callback is empty, so setting a new value does no layout
        /// work here.
        /// </summary>
        public static readonly BindableProperty AmountValueProperty =
            BindableProperty.Create(
                "AmountValue",
                typeof(string),
                typeof(AmountButtonsView),
                "0",
                BindingMode.TwoWay,
                propertyChanged: (bindable, oldVal, newVal) =>
                {
                });

        public string AmountValue
        {
            get
            {
                return (string)GetValue(AmountValueProperty);
            }
            set
            {
                SetValue(AmountValueProperty, value);
            }
        }

        public void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            Frame frameSender = sender as Frame;

            // Drops the leading "+" and parses the rest, so a label of "+25" gives 25.
            // decimal.Parse throws if the remainder is not a number in the current culture.
            Decimal amtToAdd = decimal.Parse(((Label)frameSender.Content).Text.Remove(0, 1));

            decimal amountValue;
            // A missing or unparsable current value counts as zero. For example, AmountValue
            // "12.50" plus a "+5" tap gives "17.50". An empty value plus a "+10" tap gives
            // "10.00", because adding 0.00m keeps two decimal places.
            if (!String.IsNullOrEmpty(AmountValue) && decimal.TryParse(AmountValue, out amountValue))
            {
                AmountValue = (amtToAdd + amountValue).ToString();
            }
            else
            {
                AmountValue = (amtToAdd + 0.00m).ToString();
            }
        }
    }
}
