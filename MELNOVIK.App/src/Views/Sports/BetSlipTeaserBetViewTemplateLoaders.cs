using Xamarin.Forms;

namespace MELNOVIK.Views.Sports
{
    public partial class BetSlipTeaserBetView : ContentView
    {
        /// <summary>
        /// Builds the label of one of the teaser's bet errors.
        /// </summary>
        private sealed class BetErrorTemplateLoader
        {
            internal BetSlipTeaserBetView root;

            internal object LoadDataTemplate()
            {
                return root.CreateBetErrorTemplate().CreateContent();
            }
        }

        /// <summary>
        /// Builds the row of a leg that can be in the teaser.
        /// </summary>
        private sealed class EnabledDetailTemplateLoader
        {
            internal BetSlipTeaserBetView root;

            internal object LoadDataTemplate()
            {
                return root.CreateTeaserLegView();
            }
        }

        /// <summary>
        /// Builds the row of a leg that can never be in a teaser.
        /// </summary>
        private sealed class DisabledDetailTemplateLoader
        {
            internal BetSlipTeaserBetView root;

            internal object LoadDataTemplate()
            {
                return new TeaserBetTemplate(root).LoadDataTemplate();
            }
        }

        private object CreateSelectionErrorView()
        {
            return CreateBetErrorTemplate().CreateContent();
        }
    }
}
