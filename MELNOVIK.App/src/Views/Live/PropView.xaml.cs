/*
 * Displays a prop; assigning Prop only sets it as the binding context, and the property has no
 * getter.
 */
using MELNOVIK.ViewModels.Live;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Live
{
    public partial class PropView : ContentView
    {
        public VmProp Prop
        {
            set
            {
                this.BindingContext = value;
            }
        }

        public PropView()
        {
            this.InitializeComponent();
        }
    }
}
