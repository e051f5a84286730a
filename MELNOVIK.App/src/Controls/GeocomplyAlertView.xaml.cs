/*
 * Sizes and places an alert view bound to a VmGeocomplyAlert each time a non-null binding context
 * is set. The handler gets a height from CalculateHeight, which scales the main page height by how
 * many error messages there are and what they contain. It then lays the view out one way on
 * Android and another elsewhere.
 */
using System;
using System.Linq;
using MELNOVIK.Services;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GeocomplyAlertView : ContentView
    {
        public GeocomplyAlertView()
        {
            InitializeComponent();
            // The cast in the handler throws InvalidCastException if the context is not a
            // VmGeocomplyAlert.
            BindingContextChanged += GeocomplyAlertView_BindingContextChanged;
        }

        private void GeocomplyAlertView_BindingContextChanged(object sender, EventArgs e)
        {
            if (this.BindingContext != null)
            {
                var bindingcontext = (VmGeocomplyAlert)this.BindingContext;
                double height = CalculateHeight(bindingcontext);
                this.Parent = Application.Current.MainPage;// we need parent to access size allocation of its underlying page
                if(Device.RuntimePlatform == Device.Android)
                {
                    // Width is page width / 1.2. After this call this.Height equals the computed
                    // height, and the padding below relies on that.
                    this.Layout(new Rectangle(0, 0, Application.Current.MainPage.Width / 1.2, height));
                    // Centers the content vertically. For a page height of 800 and a view height
                    // of 400, the padding is 200 on top and -200 on the bottom.
                    var topbottompadding = Application.Current.MainPage.Height / 2 - this.Height / 2;
                    this.Padding = new Thickness(0, topbottompadding, 0, -topbottompadding);
                }
                else
                {
                    double widthrequest = Application.Current.MainPage.Width / 1.15;
                    double left = Application.Current.MainPage.Width / 2 - widthrequest / 2;
                    // The view is centered, then raised by 15% of page height. For width 400 and
                    // height 800 with a 400-high view: width is about 347.8, left is about 26.1,
                    // and top is 400 - 200 - 120 = 80.
                    double top = Application.Current.MainPage.Height / 2 - height / 2 - (Application.Current.MainPage.Height * 0.15);
                    this.Layout(new Rectangle(left, top, widthrequest, height));
                }
            }
        }

        /// <summary>
        /// Returns 0 if the response or its message list is null. Zero or more than two messages
        /// give page height / 1.2.
        /// </summary>
        double CalculateHeight(VmGeocomplyAlert bindingcontext)
        {
            double sampleheight = 0;
            if (bindingcontext != null && bindingcontext.GeoLocationResponse != null && bindingcontext.GeoLocationResponse.ErrorMessages != null )
            {
                if (bindingcontext.GeoLocationResponse.ErrorMessages.Count > 0 
                    && bindingcontext.GeoLocationResponse.ErrorMessages.Count <= 2)
                {
                    // If one or two messages include any with an image URL, the image case wins
                    // with page height / 1.5.
                    if(bindingcontext.GeoLocationResponse.ErrorMessages
                        .Where(ea=>ea.GCC_ErrorImages != null
                               && !String.IsNullOrEmpty(ea.GCC_ErrorImages.ImageUrl)).ToList().Count > 0)
                    {
                        sampleheight = Application.Current.MainPage.Height / 1.5;
                        return sampleheight;
                    }
                }
                if (bindingcontext.GeoLocationResponse.ErrorMessages.Count == 1
                    && !String.IsNullOrEmpty(bindingcontext.GeoLocationResponse.ErrorMessages[0].Message))
                {
                    // A single text message is measured at page width with size 14. A result over
                    // 50 gives page height / 2, otherwise / 2.5.
                    var textheight = DependencyService.Get<ITextMeasure>().MeasureTextSize(bindingcontext.GeoLocationResponse.ErrorMessages[0].Message, Application.Current.MainPage.Width, 14);
                    sampleheight = textheight > 50 ? Application.Current.MainPage.Height / 2 : Application.Current.MainPage.Height/2.5;
                }
                else if (bindingcontext.GeoLocationResponse.ErrorMessages.Count > 0
                    && bindingcontext.GeoLocationResponse.ErrorMessages.Count <= 2)
                {
                    sampleheight = Application.Current.MainPage.Height / 2;
                }
                else
                {
                    sampleheight = Application.Current.MainPage.Height / 1.2;
                }
            }
            return sampleheight;
        }
    }
}
