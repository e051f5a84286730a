/*
 * A Grid-based badge whose two write-only bindable properties, Text and BadgeColor, copy each new
 * value straight into the XAML-named BadgeText label and BadgeBackground element from their change
 * callbacks.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BadgeView : Grid
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(propertyName: "Text", 
                returnType: typeof(string), 
                declaringType: typeof(BadgeView), 
                defaultValue: default(string), propertyChanged: (bindable, oldVal, newVal) =>
                {
                    var view = bindable as BadgeView;
                    // If the bindable is not a BadgeView or the named element is still null, the
                    // new value is dropped, and this code never applies it later.
                    if (view?.BadgeText != null)
                    {
                        view.BadgeText.Text = (string) newVal;
                    }
                });

        /// <summary>
        /// There is only a setter; reading the value needs GetValue(TextProperty).
        /// </summary>
        public string Text
        {
            set { SetValue(TextProperty, value); }
        }

        public static readonly BindableProperty BadgeColorProperty =
            BindableProperty.Create(propertyName: "BadgeColor", 
                returnType: typeof(Color), 
                declaringType: typeof(BadgeView), 
                defaultValue: default(Color), propertyChanged: (bindable, oldVal, newVal) => 
                {
                    var view = bindable as BadgeView;
                    if (view?.BadgeBackground != null)
                    {
                        view.BadgeBackground.BackgroundColor = (Color) newVal;
                    }
                });

        public Color BadgeColor
        {
            set { SetValue(BadgeColorProperty, value); }
        }

        public BadgeView()
        {
            InitializeComponent();
        }
    }
}
