/*
 * Chooses how each entry leg is shown in a Xamarin.Forms list, using one template for the leg
 * marked current and another for the others.
 */
using Xamarin.Forms;


namespace MELNOVIK.Views.Contest
{
    public class EntryDetailsLegTemplateSelector : DataTemplateSelector
    {
        public DataTemplate PastLegTemplate { get; set; }
        public DataTemplate CurrentLegTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate (object item, BindableObject container)
        {
            if (item is ViewModels.Contests.EntryLeg)
            {
                var leg = item as ViewModels.Contests.EntryLeg;

                if (leg.IsCurrentLeg)
                    return CurrentLegTemplate;
                else
                    return PastLegTemplate;
            }

            // Any item that is not an EntryLeg, including null, gets no template from this
            // selector.
            return null;
        }
    }
}
