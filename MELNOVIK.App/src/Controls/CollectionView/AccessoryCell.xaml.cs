using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Controls.CollectionView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccessoryCell : ContentView
    {
        public AccessoryCell() => InitializeComponent();

        /// <summary>
        /// Bindable form of AccessoryPath. A bound path is only stored: putting it into
        /// BindingContext would cut the cell's own content off from its item.
        /// </summary>
        public static readonly BindableProperty AccessoryPathProperty =
            BindableProperty.Create(nameof(AccessoryPath), typeof(string), typeof(AccessoryCell));

        /// <summary>
        /// The path becomes the binding context, and the XAML Image binds to it as its source.
        /// </summary>
        public string AccessoryPath { get => (string)GetValue(AccessoryPathProperty); set => BindingContext = value; }
    }
}
