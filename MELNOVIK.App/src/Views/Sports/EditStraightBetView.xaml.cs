/*
 * Xamarin.Forms view with risk and win amount entries, chaining keyboard focus from risk to win.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Sports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditStraightBetView : ContentView
    {
        public event System.EventHandler<System.EventArgs> FocusNextElementRequested;

        public EditStraightBetView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lets a parent start input at the risk amount.
        /// </summary>
        public void FocusFirstElement()
        {
            RiskAmountEntry.Focus();
        }

        /// <summary>
        /// Pressing Completed in the risk entry moves focus straight to the win entry.
        /// </summary>
        void RiskAmountEntry_OnCompleted(object sender, System.EventArgs e)
        {
            WinAmountEntry.Focus();
        }
    }
}
