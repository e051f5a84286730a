/*
 * Pairs a control template declared in XAML with code that loads it; the XAML is compiled at build
 * time.
 */
using System.Runtime.Versioning;
using Microsoft.Maui.Controls.Xaml;

namespace MELTEDOR.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AcctNumberEntryFields : ControlTemplate
    {
        public AcctNumberEntryFields()
        {
            // Builds the template's elements from the paired XAML file.
            InitializeComponent();
        }
    }
}
