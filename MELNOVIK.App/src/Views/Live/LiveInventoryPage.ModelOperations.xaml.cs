/*
 * Part of the live inventory page: it handles the page lifetime hook, forwards property-change
 * notices to the bound view model, and opens the add-observation camera page when an object
 * instance is tapped. Both the notices and the tap handler read the view model from
 * BindingContext, so it must be set before either runs.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using System.Linq;
using System.Runtime.CompilerServices;

using MELNOVIK.Views.LiveInventory;
using MELNOVIK.Platform;
using MELNOVIK.Model.Core;
using MELNOVIK.ServiceModel;
using MELNOVIK.VM;
using MELNOVIK.VM.Inventory;
using MELNOVIK.VM.Inventory.Objects;

namespace MELNOVIK.Views.Live
{
    /// <summary>
    /// Interaction logic for live inventory  page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
     public partial class LiveInventoryPage : BaseContentPage, MELNOVIK.ViewModels.IPageLifetime
    {
        #region IPageLifetime

        /// <summary>
        /// Becomes true on the first Initialize call and stays true.
        /// </summary>
        private bool _initFlag = false;

        /// <summary>
        /// Called to initialize the view.
        /// </summary>
        /// <param name="data">The contextual model for the functionality being presented.</param>
        public async void Initialize(MELNOVIK.ViewModels.IModelOperations data)
        {
            if (!_initFlag)
            {
                _initFlag = true;
            }

            // Runs on every Initialize call, not only the first.
            await SpeakPageLabel();
        }

        #endregion IPageLifetime

        #region INotifyPropertyChanged

        /// <summary>
        /// Handles NotifyPropertyChanged 
        /// </summary>
        /// <param name="name"></param>
        protected void OnPropertyChanged([CallerMemberName] string name = null) => this._model.OnPropertyChanged(name);

        #endregion INotifyPropertyChanged

        /// <summary>
        /// Recast on each access, so a BindingContext of another type throws InvalidCastException.
        /// </summary>
        private MELNOVIK.VM.LiveInventory _model => (MELNOVIK.VM.LiveInventory)this.BindingContext;

        async void OnObjectInstanceTapped(object sender, System.EventArgs args)
        {
            var convert = new Func<MELNOVIK.VM.Inventory.Objects.Instance, MELNOVIK.VM.Inventory.Objects.Summary>(X =>
                MELNOVIK.VM.InventoryObjectConversion.Convert<MELNOVIK.VM.Inventory.Objects.Instance, MELNOVIK.VM.Inventory.Objects.Summary>(X));
            // ToArray takes a snapshot, so later changes to Instances do not reach the opened
            // page.
            var coll = this._model.Instances.Select(X => convert(X)).ToArray();

            var md = new LiveInventoryAddObservationFromCameraPage();
            var md2 = await md.NavigateToAsync(new MELNOVIK.VM.LiveInventory_AddObservation(this._model._param, coll));
            // Navigation builds the page from the parameter and summaries first; only then is it
            // shown modally.
            await md2.PushModalAsync();
        }
    }
}
