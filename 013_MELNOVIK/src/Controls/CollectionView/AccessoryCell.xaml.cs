using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Controls.CollectionView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccessoryCell : ContentView
    {
        public AccessoryCell() => InitializeComponent();

        /// <summary>
        /// The path becomes the binding context, and the XAML Image binds to it as its source.
        /// </summary>
        public string AccessoryPath { set => BindingContext = value; }
    }
}
