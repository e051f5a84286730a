/*
 * Opens a help page in the system's preferred browser when an image bound to a GCC_ErrorMessage is
 * tapped and that message's error images have a non-empty HelpUrl. Attaching creates one tap
 * recognizer, subscribes the handler and adds it to the image. Detaching unsubscribes the handler
 * and removes that same recognizer.
 */
using System;
using MELNOVIK.ServiceModel.GeoComply;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MELNOVIK.Behaviors
{
    public class ImageTapBehavior : Behavior<Image>
    {
        TapGestureRecognizer tapGesture;

        protected override void OnAttachedTo(Image image)
        {
            tapGesture = new TapGestureRecognizer();
            tapGesture.Tapped += TapGesture_Tapped;

            image.GestureRecognizers.Add(tapGesture);

            base.OnAttachedTo(image);
        }

        async void TapGesture_Tapped(object sender, EventArgs e)
        {
            Image image = (Image)sender;
            // Taps on images bound to anything other than a GCC_ErrorMessage do nothing.
            if (image.BindingContext != null && image.BindingContext is GCC_ErrorMessage)
            {
                GCC_ErrorMessage message = (GCC_ErrorMessage)image.BindingContext;
                if (message.GCC_ErrorImages != null && !String.IsNullOrEmpty(message.GCC_ErrorImages.HelpUrl))
                {
                    // A null or empty HelpUrl is skipped, but a HelpUrl that is not an absolute
                    // URI makes the Uri constructor throw.
                    await Browser.OpenAsync(new Uri(message.GCC_ErrorImages.HelpUrl), BrowserLaunchMode.SystemPreferred);
                }
            }

        }

        protected override void OnDetachingFrom(Image image)
        {
            // The null check covers a detach with no earlier attach.
            if (tapGesture != null)
            {
                tapGesture.Tapped -= TapGesture_Tapped;
                image.GestureRecognizers.Remove(tapGesture);
            }
            base.OnDetachingFrom(image);
        }
    }
}
