/*
 * Picks a template per item: BetDetail items get the disabled or enabled template by their
 * IsDisabled flag, and any other item gets null.
 */
using Xamarin.Forms;
using MELNOVIK.ViewModels;
using MELNOVIK.Models;

namespace MELNOVIK.Views.Sports
{
	public class TeaserDetailTemplateSelector : DataTemplateSelector
	{
		/// <summary>
		/// Both templates start as null, so if one is never set, items in that state also get null.
		/// </summary>
		public DataTemplate EnabledDetailTemplate { get; set; }
		public DataTemplate DisabledDetailTemplate { get; set; }

		protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
		{
			var detail = item as BetDetail;

			if (detail == null)
			{
				return null;
			}
			else if (detail.IsDisabled)
			{
				return DisabledDetailTemplate;
			}
			else
			{
				return EnabledDetailTemplate;
			}
		}
	}
}
