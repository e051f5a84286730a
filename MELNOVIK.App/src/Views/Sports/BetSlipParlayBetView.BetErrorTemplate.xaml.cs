/*
 * Builds the error template for the parlay bet slip, where each label shows the bound error as
 * text, colored by a theme resource.
 */
using System.Timers;

using MELNOVIK.ViewModels.Sports;

using Xamarin.Forms;

namespace MELNOVIK.Views.Sports
{
    public partial class BetSlipParlayBetView : ContentView
    {
        private DataTemplate CreateBetErrorTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label();
                // Resolved each time the template makes a label, so the result depends on where
                // this view sits in the tree then; a missing key gives a null converter.
                var converter = (IValueConverter)FindStaticResource("BetErrorToString");
                label.SetBinding(Label.TextProperty, new Binding(".", BindingMode.Default, converter));
                label.SetDynamicResource(Label.TextColorProperty, "ColorErrorForeground");
                return label;
            });
        }

        private object FindStaticResource(string key)
        {
            // The nearest ancestor's resources win, and application resources are checked only
            // after the whole parent chain.
            for (Element element = this; element != null; element = element.Parent)
            {
                if (element is VisualElement visual && visual.Resources != null && visual.Resources.TryGetValue(key, out object value))
                {
                    return value;
                }
            }

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out object appValue))
            {
                return appValue;
            }

            return null;
        }
    }
}
