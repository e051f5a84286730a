/*
 * Picks the row template for the card game list: every VmCardGame item gets SinglePairTemplate,
 * and any other item gets no template.
 */
using MELNOVIK.ViewModels.Cards;
using Xamarin.Forms;

namespace MELNOVIK.Views.Cards
{
	public class CardGameListTemplateSelector : DataTemplateSelector
	{
		
		public DataTemplate SinglePairTemplate { get; set; }

		public DataTemplate DoublePairTemplate { get; set; }

		protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
		{
			if (item is VmCardGame g)
			{
				return SinglePairTemplate;
			}
			return null;
		}
	}
}
