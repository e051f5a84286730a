/*
 * MAUI resource dictionary whose entries are loaded from its paired XAML markup.
 */
using Microsoft.Maui.Controls;

namespace WelteLin
{
    public partial class Theme : ResourceDictionary
    {
        public Theme()
        {
            InitializeComponent();
        }
    }
}
