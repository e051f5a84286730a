/*
 * A content view whose constructor only runs InitializeComponent to build its children.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls.FormTable
{
    public partial class ContentRow : ContentView
    {
        public ContentRow()
        {
            InitializeComponent();
        }
    }
}
