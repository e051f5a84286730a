/*
 * A Picker whose write-only TitleColor is passed on to TextColor.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public class PickerEx : Picker
    {
        public PickerEx()
        {
        }

		public Color TitleColor
		{
			set
			{
                this.TextColor = value;
			}
		}
	}
}
