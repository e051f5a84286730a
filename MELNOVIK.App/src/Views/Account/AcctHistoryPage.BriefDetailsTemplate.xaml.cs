/*
 * Builds an item template of word-wrapped labels that show each item itself, styled from resources
 * found on the page first and then on the application.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Account
{
    /// <summary>
    /// AcctHistoryPage
    /// </summary>
    public partial class AcctHistoryPage : ContentPage, MELNOVIK.ViewModels.IPageLifetime
    {
        private DataTemplate LoadDataTemplate()
        {
            var ct = new DataTemplate(() => {
                var label = new Label();
                label.SetBinding(Label.TextProperty, new Binding("."));
                label.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
                // Looked up once per label, so unlike the color it does not follow later resource
                // changes.
                label.FontSize = (double)FindResource("FontSizeMicro");
                label.LineBreakMode = LineBreakMode.WordWrap;
                return label;
            });
            return ct;
        }

        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            // The indexer throws if the key is missing here too.
            return Application.Current.Resources[key];
        }
    }
}
