using MELNOVIK.ViewModels.Live;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Live
{
    public partial class PropView : ContentView
    {
        /// <summary>
        /// Bindings write through SetValue and skip the Prop setter, so a bound prop leaves the
        /// binding context alone; the prop templates reach it with template bindings (Prop.Outcome1).
        /// </summary>
        public static readonly BindableProperty PropProperty = BindableProperty.Create(nameof(Prop), typeof(VmProp), typeof(PropView), null);

        /// <summary>
        /// Setting it from code also replaces the binding context.
        /// </summary>
        public VmProp Prop
        {
            get { return (VmProp)GetValue(PropProperty); }
            set
            {
                SetValue(PropProperty, value);
                this.BindingContext = value;
            }
        }

        public PropView()
        {
            this.InitializeComponent();
        }
    }
}
