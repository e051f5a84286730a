namespace MELNOVIK.Views.Live
{
	using Xamarin.Forms;

	public partial class LiveInventoryPage : BaseContentPage, MELNOVIK.ViewModels.IPageLifetime
	{
		private DataTemplate CreateEmptyItemTemplate()
		{
			return new DataTemplate(() => new Grid());
		}
	}
}
