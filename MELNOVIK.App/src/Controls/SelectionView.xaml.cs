/*
 * Code-behind for a content view whose XAML layout is compiled at build time.
 */
using MELNOVIK.Model.Sports;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Runtime.CompilerServices;

namespace MELNOVIK.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectionView : ContentView
    {
        public SelectionView()
        {
            // Builds the elements declared in the XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
