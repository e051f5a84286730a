/*
 * ListView whose only constructor forwards the caching strategy to the base and adds nothing else.
 */
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public class CustomListView : ListView
    {
        public CustomListView (ListViewCachingStrategy listViewCachingStrategy) : base (listViewCachingStrategy)
        {
        }
    }
}
