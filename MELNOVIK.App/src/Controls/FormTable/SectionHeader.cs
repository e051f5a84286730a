/*
 * Content view that shows a single label, whose text is set through the write-only Title.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls.FormTable
{
    public class SectionHeader : ContentView
    {
        readonly Label Label = new Label();

        public SectionHeader() => Content = Label;

        public string Title { set => Label.Text = value; }
    }
}
