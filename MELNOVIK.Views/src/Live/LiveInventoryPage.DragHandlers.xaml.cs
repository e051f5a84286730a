/*
 * Holds the live inventory page's drag-gesture handlers, which receive the sender and event
 * arguments when a drag starts and while it moves over a target.
 */
using Microsoft.Maui.Controls.Xaml;
using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Live;
using MELNOVIK.Views.Live.Sheets;
using EVROLIN.Model;

namespace MELNOVIK.Views.Live;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class LiveInventoryPage : BaseContentPage, IPageLifetime
{
    #region gesture

    void OnDragStarting(object sender, DragStartingEventArgs e)
    {
    }

    void OnDragOver(object sender, DragEventArgs e)
    {
    }

    #endregion gesture
}
