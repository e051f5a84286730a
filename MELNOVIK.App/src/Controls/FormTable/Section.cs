/*
 * Frame that turns Elevation into equal padding on all sides, plus a dark gray border when
 * Elevation is above zero.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls.FormTable
{
    public class Section : Frame
    {
        public float Elevation
        {
            set
            {
                Padding = value;

                if (value > 0)
                    BorderColor = Color.DarkGray;
            }
        }
    }
}
