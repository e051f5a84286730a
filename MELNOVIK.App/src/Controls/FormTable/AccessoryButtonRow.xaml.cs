/*
 * A button row for form tables whose layout is defined in XAML that is compiled at build time.
 */
namespace MELNOVIK.Controls.FormTable {
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class AccessoryButtonRow : global::MELNOVIK.Controls.FormTable.ButtonRow {
        
        public AccessoryButtonRow() {
            // Builds the elements declared in the paired XAML file; without this call they never
            // appear.
            this.InitializeComponent();
        }
    }
}
