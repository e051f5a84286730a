/*
 * Uses a new ModalTitleBarContent as its content; Title writes straight into TitleLabel's text.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public partial class ModalTitleBar : ContentView
    {
        public string Title
        {
            set { this.TitleLabel.Text = value; }
        }

        public ModalTitleBar()
        {
            this.Content = new ModalTitleBarContent();
        }
    }
}
