using Xamarin.Forms;

namespace MELNOVIK.Views.Sports
{
    public partial class BetSlipParlayBetView : ContentView
    {
        /// <summary>
        /// Builds the label of one of the parlay's bet errors.
        /// </summary>
        private sealed class BetErrorItemTemplate
        {
            internal BetSlipParlayBetView root;

            internal object LoadDataTemplate()
            {
                return root.CreateBetErrorTemplate().CreateContent();
            }
        }

        /// <summary>
        /// Builds the row of one leg of the parlay.
        /// </summary>
        private sealed class SelectionItemTemplate
        {
            internal BetSlipParlayBetView root;

            internal object LoadDataTemplate()
            {
                return new ParlayBetTemplate { root = root }.LoadDataTemplate();
            }
        }

        private sealed partial class ParlayBetTemplate
        {
            internal BetSlipParlayBetView root;
            internal object[] parentValues = new object[0];
        }

        /// <summary>
        /// Builds the label of one of a leg's selection errors.
        /// </summary>
        private sealed class SelectionErrorTemplate
        {
            internal BetSlipParlayBetView root;
            internal object[] parentValues;

            internal object LoadDataTemplate()
            {
                return root.CreateBetErrorTemplate().CreateContent();
            }
        }
    }
}
