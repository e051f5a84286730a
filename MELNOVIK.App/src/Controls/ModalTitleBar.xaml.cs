/*
 * A content view holding a bindable Title string, null by default, for a modal header's bound
 * layout to show.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
	public class ModalTitleBar : ContentView
	{
		public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(ModalTitleBar), default(string));

		public string Title
		{
			get
			{
				return (string)GetValue(TitleProperty);
			}
			set
			{
				SetValue(TitleProperty, value);
			}
		}
	}
}
