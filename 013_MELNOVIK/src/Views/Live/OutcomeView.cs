using MELNOVIK.ViewModels.Live;
using Xamarin.Forms;

namespace MELNOVIK.Views.Live
{
    /// <summary>
    /// One outcome tile of a live prop. It has no layout of its own: its ControlTemplate (OddsOnlyOutcomeTemplate,
    /// PointSpreadOutcomeTemplate) draws it from Outcome with template bindings.
    /// </summary>
    public class OutcomeView : ContentView
    {
        /// <summary>
        /// Outcome is null until it is set or bound.
        /// </summary>
        public static readonly BindableProperty OutcomeProperty = BindableProperty.Create(nameof(Outcome), typeof(VmOutcome), typeof(OutcomeView), null);

        public VmOutcome Outcome
        {
            get { return (VmOutcome)GetValue(OutcomeProperty); }
            set { SetValue(OutcomeProperty, value); }
        }


        public OutcomeView()
        {
        }
    }
}
