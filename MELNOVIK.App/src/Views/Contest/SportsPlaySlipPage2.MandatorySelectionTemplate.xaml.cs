/*
 * Builds a data template whose label reads "Selection of either X or Y is mandatory.", filling X
 * and Y from the bound item's LeftItem and RightItem game numbers. Its visibility comes from
 * IsSelected passed through a converter looked up by key.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.ViewModels;
using System;

namespace MELNOVIK.Views.Contest
{
    public partial class SportsPlaySlipPage2 : BaseContentPage, MELNOVIK.ViewModels.IPageLifetime, MELNOVIK.Controls.IRequiresKeyboardOverlapHelp
    {
        private DataTemplate CreateMandatorySelectionTemplate()
        {
            // The factory runs for each rendered item, so every item gets its own label and spans
            // bound to that item.
            return new DataTemplate(() =>
            {
                Label label = new Label();
                label.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSelected", converter: FindConverter("Not")));
                label.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryDarkText");

                Span leftSpan = new Span();
                leftSpan.SetBinding(Span.TextProperty, new Binding("LeftItem.GameNumber", BindingMode.OneWay));

                Span rightSpan = new Span();
                rightSpan.SetBinding(Span.TextProperty, new Binding("RightItem.GameNumber", BindingMode.OneWay));

                FormattedString formattedString = new FormattedString();
                formattedString.Spans.Add(new Span { Text = "Selection of either " });
                formattedString.Spans.Add(leftSpan);
                formattedString.Spans.Add(new Span { Text = " or " });
                formattedString.Spans.Add(rightSpan);
                formattedString.Spans.Add(new Span { Text = " is mandatory." });
                label.FormattedText = formattedString;

                return label;
            });
        }

        private IValueConverter FindConverter(string key)
        {
            // Page resources win over application resources. If neither holds the key, the
            // application indexer throws, and a non-converter value fails the cast.
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return (IValueConverter)value;
            return (IValueConverter)Application.Current.Resources[key];
        }
    }
}
