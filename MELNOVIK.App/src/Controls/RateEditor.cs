/*
 * An Editor subclass that adds nothing in code beyond an empty constructor.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public class RateEditor : Editor
    {
        public RateEditor()
        {
        }
    }
}
