/*
 * Content view with 10 units of padding above and below its content.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls.FormTable
{
    public class SectionFooter : ContentView
    {
        public SectionFooter() => Padding = new Thickness(0, 10);
    }
}
