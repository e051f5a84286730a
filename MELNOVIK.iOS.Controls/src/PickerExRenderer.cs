/*
 * Renders PickerEx with no border on its text field. When TitleColor is set, that color is used
 * for the field's text.
 */
using MELNOVIK.Controls;
using MELNOVIK.iOS.Controls;
using System.ComponentModel;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(PickerEx), typeof(PickerExRenderer))]
namespace MELNOVIK.iOS.Controls
{
    public class PickerExRenderer : PickerRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);
            // The border is removed again after the base renderer handles each property change.
            if (Control != null)
                RemoveBorder();

            // TitleColor is applied only on element change; later changes to TitleColor are not
            // handled in this renderer.
            UpdateTitleColor();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (Control != null)
                RemoveBorder();
        }

        void RemoveBorder()
        {
            Control.BorderStyle = UITextBorderStyle.None;
        }

        void UpdateTitleColor()
        {
            if (Control != null && Element is PickerEx)
            {
                // Color.Default means TitleColor was never set, so the field keeps its current
                // text color.
                if ((Element as PickerEx).TitleColor != Color.Default)
                {
                    Control.TextColor = (Element as PickerEx).TitleColor.ToUIColor();                    
                }
            }
        }
    }
}
