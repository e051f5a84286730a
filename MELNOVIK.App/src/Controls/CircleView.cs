/*
 * BoxView whose write-only double CornerRadius is cast to float and handed to the base property.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public class CircleView : BoxView
    {
        public CircleView () : base ()
        {
        }

        public new double CornerRadius
        { 
            set =>
                base.CornerRadius = (float) value; 
       }
    }
}
