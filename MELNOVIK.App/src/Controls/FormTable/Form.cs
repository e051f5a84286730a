/*
 * A scroll view with a fixed hex background color for form content.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls.FormTable
{
    public class Form : ScrollView
    {
        public Form()
        {
            this.BackgroundColor = Color.FromHex("#DCDEE1");
        }
    }
}
