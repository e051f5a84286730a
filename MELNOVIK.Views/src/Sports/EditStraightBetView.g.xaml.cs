/*
 * Builds a data template whose label shows each bound item through a converter looked up by key,
 * coloured by a dynamic resource.
 */
using Microsoft.Maui.Controls;

namespace MELNOVIK.Views.Sports;

[global::Microsoft.Maui.Controls.Xaml.XamlFilePathAttribute("Views/Sports/EditStraightBetView.xaml")]
[global::Microsoft.Maui.Controls.Xaml.XamlCompilationAttribute(global::Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
public partial class EditStraightBetView : global::Microsoft.Maui.Controls.ContentView
{
    private DataTemplate CreateBetErrorTemplate()
    {
        return new DataTemplate(() =>
        {
            var label = new Label();
            // Path "." binds the whole item; if no converter is found, null is passed and the item
            // is shown unconverted.
            label.SetBinding(Label.TextProperty, new Binding(".", BindingMode.Default, FindConverter("BetErrorToString")));
            label.SetDynamicResource(Label.TextColorProperty, "ColorErrorForeground");
            return label;
        });
    }

    private IValueConverter FindConverter(string key)
    {
        // The view's own resources are checked before the application's; a null
        // Application.Current counts as not found.
        if (Resources.TryGetValue(key, out var value)
            || (Application.Current?.Resources.TryGetValue(key, out value) ?? false))
        {
            // An entry found under the key that is not a converter yields null rather than an
            // exception.
            return value as IValueConverter;
        }

        return null;
    }
}
