using Xamarin.Forms;

namespace MELNOVIK.Controls.FormTable
{
    public partial class NameValueRow : ButtonRow
    {
        public string Value
        {
            // Writes straight to ValueLabel. The command properties come from ButtonRow.
            set { this.ValueLabel.Text = value; }
        }
        
        public NameValueRow()
        {
            
        }
    }
}
