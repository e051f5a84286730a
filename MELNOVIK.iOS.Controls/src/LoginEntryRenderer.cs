/*
 * Styles the iOS text field behind LoginEntry and OtpEntry. On element change it sets a
 * rounded-rect border style, and a corner radius of 21 with clipping unless the background is
 * black. It sets a 2-point border, which is cleared when HasBorder is false, and a return key
 * mapped from the element's ReturnType, refreshed whenever ReturnType changes. The editing
 * handlers recolor the border: OtpEntry uses the palette color ray_white_200 and other entries the
 * hex color 4dacd9, in both cases only when HasBorder is true.
 */
using CoreAnimation;
using MELNOVIK.Controls;
using MELNOVIK.iOS.Controls;
using System;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;



[assembly: ExportRenderer(typeof(LoginEntry), typeof(LoginEntryRenderer))]
namespace MELNOVIK.iOS.Controls
{
    public class LoginEntryRenderer : EntryRenderer
    {
        CALayer borderLayer;
        /// <summary>
        /// The element cast to LoginEntry in OnElementChanged. It is null for elements that are not
        /// LoginEntry, which is what the editing handlers test.
        /// </summary>
        LoginEntry element;

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Entry> e)
        {
            base.OnElementChanged(e);

            // Styling needs both the native field and a new element. On detach, when NewElement is
            // null, nothing is restyled and the return key is untouched.
            if (Control == null || e.NewElement == null)
            {
                return;
            }
            element = this.Element as LoginEntry;

            if (Element != null)
            {
                if (this.Element is MELNOVIK.Controls.LoginEntry)
                {
                    UITextField textField = (UITextField)Control;
                    textField.BorderStyle = UITextBorderStyle.RoundedRect;

                    // Unless the background equals UIColor.Black, corners get radius 21 and
                    // MasksToBounds clips the content to them.
                    if (!(textField.BackgroundColor == UIColor.Black))
                    {
                        textField.Layer.CornerRadius = 21;
                        textField.Layer.MasksToBounds = true;
                    }

                    // With HasBorder false the border color becomes clear, so the 2-point width
                    // set below draws nothing visible. With true, the layer keeps whatever border
                    // color it had.
                    if (((MELNOVIK.Controls.LoginEntry)this.Element).HasBorder == false)
                    {
                        textField.Layer.BorderColor = UIColor.Clear.CGColor;
                    }

                    textField.Layer.BorderWidth = 2;
                }
                else if (this.Element is MELNOVIK.Controls.OtpEntry)
                {
                    // Same styling as the LoginEntry branch, reading HasBorder from OtpEntry.
                    UITextField textField = (UITextField)Control;
                    textField.BorderStyle = UITextBorderStyle.RoundedRect;

                    if (!(textField.BackgroundColor == UIColor.Black))
                    {
                        textField.Layer.CornerRadius = 21;
                        textField.Layer.MasksToBounds = true;
                    }

                    if (((MELNOVIK.Controls.OtpEntry)this.Element).HasBorder == false)
                    {
                        textField.Layer.BorderColor = UIColor.Clear.CGColor;
                    }

                    textField.Layer.BorderWidth = 2;
                }

            }

            // The early return above guarantees NewElement is non-null here, so the return key is
            // applied on every attach.
            if (e.NewElement != null)
            {
                UpdateReturnType();
            }
        }

        /// <summary>
        /// Go, Next, Send and Search map one to one to UIKit return keys. Any other ReturnType
        /// value falls to UIReturnKeyType.Default. Reads the cached element field, so
        /// OnElementChanged must have set it first.
        /// </summary>
        protected virtual void UpdateReturnType()
        {
            switch (element.ReturnType)
            {
                case ReturnType.Go:
                    Control.ReturnKeyType = UIReturnKeyType.Go;
                    break;
                case ReturnType.Next:
                    Control.ReturnKeyType = UIReturnKeyType.Next;
                    break;
                case ReturnType.Send:
                    Control.ReturnKeyType = UIReturnKeyType.Send;
                    break;
                case ReturnType.Search:
                    Control.ReturnKeyType = UIReturnKeyType.Search;
                    break;
                default:
                    Control.ReturnKeyType = UIReturnKeyType.Default;
                    break;
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Only a ReturnType change is handled here; all other properties are left to the base
            // renderer.
            if (e.PropertyName == MELNOVIK.Controls.LoginEntry.ReturnTypeProperty.PropertyName)
                UpdateReturnType();
        }

        /// <summary>
        /// Copies the element's BorderColor to the layer. Control must be a UITextField and the
        /// element field must be set.
        /// </summary>
        protected void UpdateBorderColor()
        {
            UITextField textField = (UITextField)Control;
            textField.Layer.BorderColor = element.BorderColor.ToCGColor();
        }

        /// <summary>
        /// At the start of editing, OtpEntry gets ray_white_200 and any other entry gets 4dacd9,
        /// but only when HasBorder is true; otherwise the border is clear.
        /// </summary>
        private void OnTextDidBeginEditing(object e, EventArgs t)
        {
            if (element != null)
            {
                if (this.Element is MELNOVIK.Controls.OtpEntry)
                {
                    var textField = (UITextField)Control;
                    textField.Layer.BorderColor = element.HasBorder == true ? ColorPallete.ray_white_200.ToCGColor() : UIColor.Clear.CGColor;
                }
                else
                {
                    var textField = (UITextField)Control;
                    textField.Layer.BorderColor = element.HasBorder == true ? Color.FromHex("4dacd9").ToCGColor() : UIColor.Clear.CGColor;
                }
            }
        }

        /// <summary>
        /// Picks the same color as at the start of editing. It also writes that color to
        /// FocusedBorderColor on every text change, even when HasBorder is false and the layer
        /// shows clear.
        /// </summary>
        private void OnTextDidChange(object e, EventArgs t)
        {
            if (element != null)
            {
                if (this.Element is MELNOVIK.Controls.OtpEntry)
                {
                    var textField = (UITextField)Control;
                    textField.Layer.BorderColor = element.HasBorder == true ? ColorPallete.ray_white_200.ToCGColor() : UIColor.Clear.CGColor;
                    element.FocusedBorderColor = ColorPallete.ray_white_200;
                }
                else
                {
                    var textField = (UITextField)Control;
                    textField.Layer.BorderColor = element.HasBorder == true ? Color.FromHex("4dacd9").ToCGColor() : UIColor.Clear.CGColor;
                    element.FocusedBorderColor = Color.FromHex("4dacd9");
                }
            }
        }

        /// <summary>
        /// Applies the same colors as the begin-editing handler, so the border color stays the same
        /// once editing ends.
        /// </summary>
        private void OnTextDidEndEditing(object e, EventArgs t)
        {
            if (element != null)
            {
                if (this.Element is MELNOVIK.Controls.OtpEntry)
                {
                    var textField = (UITextField)Control;
                    textField.Layer.BorderColor = element.HasBorder == true ? ColorPallete.ray_white_200.ToCGColor() : UIColor.Clear.CGColor;
                }
                else
                {
                    var textField = (UITextField)Control;
                    textField.Layer.BorderColor = element.HasBorder == true ? Color.FromHex("4dacd9").ToCGColor() : UIColor.Clear.CGColor;
                }
            }
        }

        private void OnKeyboardWillShow(object e, EventArgs t)
        {
        }

        private void OnKeyboardWillHide(object e, EventArgs t)
        {
        }
    }
}
