/*
 * Builds a form row that stacks a caption label, a picker and a red validation label, created once
 * in the constructor. Its properties are write-only and pass straight into those children. Only
 * ItemDisplayPath goes through a bindable property, whose change callback rebuilds the picker's
 * display binding.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls.FormTable
{
    public class PickerRow : ContentView
    {
        public static readonly BindableProperty ItemDisplayPathProperty = BindableProperty.Create(nameof(ItemDisplayPath), typeof(string), typeof(PickerRow), null, propertyChanged: ItemDisplayPathPropertyChanged);

        readonly Label FieldLabelEncapsulation = new Label();
        readonly Picker PickerEncapsulation = new Picker();
        /// <summary>
        /// Hidden until IsValid is set to false.
        /// </summary>
        readonly Label ValidationEncapsulation = new Label { TextColor = Color.Red, IsVisible = false };

        public string FieldLabel { set => FieldLabelEncapsulation.Text = value; }
        public string Title { set => PickerEncapsulation.Title = value; }
        public bool IsValid { set => ValidationEncapsulation.IsVisible = !value; }
        /// <summary>
        /// Puts each error on its own line; null clears the text.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> ValidationErrors { set => ValidationEncapsulation.Text = value == null ? string.Empty : string.Join(System.Environment.NewLine, value); }

        public System.Collections.IList ItemsSource
        {
            set
            {
                PickerEncapsulation.ItemsSource = value;
            }
        }

        public string ItemDisplayPath
        {
            set
            {
                SetValue(ItemDisplayPathProperty, value);
            }
        }

        public object SelectedItem
        {
            set
            {
                PickerEncapsulation.SelectedItem = value;
            }
        }

        static void ItemDisplayPathPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // A null or empty path clears ItemDisplayBinding, so the picker falls back to each
            // item's ToString. A path such as "Name" shows each item's Name property instead.
            if (bindable is PickerRow row)
                row.PickerEncapsulation.ItemDisplayBinding = string.IsNullOrEmpty(newvalue as string) ? null : new Binding((string)newvalue);
        }

        public PickerRow() => Content = new StackLayout { Children = { FieldLabelEncapsulation, PickerEncapsulation, ValidationEncapsulation } };
    }
}
