/*
 * Restyles the native table behind each ListView when its element is attached: separators hidden,
 * black scroll indicators, and black separator colour, which shows only if a separator style is
 * turned back on.
 */
using UIKit;
using MELNOVIK.iOS.Controls;
using MELNOVIK.iOS.Controls.FormTable;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace MELNOVIK.iOS.Controls
{
    public class CustomListViewRenderer : ListViewRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            base.OnElementChanged(e);

            if (this.Control != null)
            {
                Control.SeparatorStyle = UITableViewCellSeparatorStyle.None;
                Control.IndicatorStyle = UIScrollViewIndicatorStyle.Black;
                Control.SeparatorColor = UIColor.Black;
            }
        }
    }
}
