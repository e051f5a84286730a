/*
 * Gives the live inventory page a parameterless constructor that only builds its XAML-declared
 * layout.
 */
using PELNEREN.MVVM.Mobile;
using MELNOVIK.ApplicationCore;
using MELNOVIK.Controls;
using MELNOVIK.Extensions;
using MELNOVIK.Messaging;
using MELNOVIK.Messaging.Models;
using MELNOVIK.Model;
using MELNOVIK.Model.Client;
using MELNOVIK.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Views.Live
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LiveInventoryPage : BaseContentPage, ViewModels.IPageLifetime
    {
        public LiveInventoryPage()
        {
            // Creates the controls declared in the page's XAML; named elements stay null until
            // this runs, so it must precede any use of them.
            this.InitializeComponent();
        }
    }
}
