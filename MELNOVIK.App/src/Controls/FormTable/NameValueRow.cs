/*
 * Extends ButtonRow with a Value string that is shown in ValueLabel, and keeps the inherited
 * command, text and icon properties.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls.FormTable
{
    public partial class NameValueRow : ButtonRow
    {
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(
                propertyName: nameof(Value),
                returnType: typeof(string),
                declaringType: typeof(NameValueRow),
                propertyChanged: (bindable, oldValue, newValue) => ((NameValueRow)bindable).Value = (string)newValue);

        /// <summary>
        /// Setting Value in code writes ValueLabel without calling SetValue, so ValueProperty keeps
        /// its old stored value.
        /// </summary>
        public string Value
        {
            // Writes straight to ValueLabel. The command properties come from ButtonRow.
            set { this.ValueLabel.Text = value; }
        }
        
        public NameValueRow()
        {
            InitializeComponent();
        }
    }
}
