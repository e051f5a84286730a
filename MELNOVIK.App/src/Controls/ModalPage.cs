/*
 * A content page with a back button built in code. The button is a path image drawn as a chevron,
 * added with a tap recognizer to IosIconButtonLayout. BackCommand and BackCommandParameter are
 * applied to that recognizer, and IosPseudoStatusBarHeight sets the minimum size of the
 * SafeTopInset spacer.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public partial class ModalPage : ContentPage
    {
        public ModalPage()
        {
            var backButtonTap = new TapGestureRecognizer();

            var backButton = new PathImage();
            backButton.AnchorX = 0;
            backButton.AnchorY = 0.5;
            backButton.WidthRequest = 11;
            backButton.HeightRequest = 19;
            backButton.Margin = new Thickness(15, 15, 0, 0);
            backButton.HorizontalOptions = LayoutOptions.Start;
            backButton.VerticalOptions = LayoutOptions.Start;
            // The path below runs from (0.5,1.5) to (9,10) and back to (0.5,18.5), pointing right
            // within the 11 by 19 request, and this rotation mirrors it to point left.
            backButton.RotationY = 180;

            backButton.GestureRecognizers.Add(backButtonTap);

            this.IosIconButtonLayout.Children.Add(backButton);

            backButton.Path = "M0.5 1.5L9 10L0.5 18.5";
            backButton.StrokeColor = Color.White;
            backButton.StrokeWidth = 1;
        }

        public ICommand BackCommand
        {
            set
            {
                // Finds the button as the layout's first child. This holds only while nothing is
                // inserted ahead of the button added in the constructor.
                foreach (var gestureRecognizer in this.IosIconButtonLayout.Children[0].GestureRecognizers)
                {
                    if (gestureRecognizer is TapGestureRecognizer)
                    {
                        ((TapGestureRecognizer)gestureRecognizer).Command = value;
                    }
                }
            }
        }

        public object BackCommandParameter
        {
            set
            {
                foreach (var gestureRecognizer in this.IosIconButtonLayout.Children[0].GestureRecognizers)
                {
                    if (gestureRecognizer is TapGestureRecognizer)
                    {
                        ((TapGestureRecognizer)gestureRecognizer).CommandParameter = value;
                    }
                }
            }
        }

        public double IosPseudoStatusBarHeight
        {
            set
            {
                this.SafeTopInset.MinSize = value;
            }
        }
    }
}
