/*
 * Base view model that adds a stack of busy messages, where IsBusy stays true until every message
 * is removed and the newest remaining one is shown. It also keeps a set of cancellation sources
 * that Cleanup cancels. CancelOnCleanupTokenSource registers itself with a view model when created
 * and unregisters on disposal, so undisposed sources made for a view model are cancelled when it
 * is cleaned up.
 */
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using System.Threading;
using Xamarin.Forms.Internals;

namespace MELNOVIK.ViewModels
{
    #region VmStgBase
    public abstract class VmStgBase : ViewModelBase
    {
        List<string> _BusyMessageList;
        bool _isBusy;
        public bool IsBusy
        {
            get { return _isBusy; }
            // Raises the change and calls OnIsBusyChanged only when the value really changes, so
            // repeated AddBusy calls don't notify again.
            private set
            {
                if (_isBusy != value)
                {
                    _isBusy = value;
                    RaisePropertyChanged("IsBusy");
                    OnIsBusyChanged();
                }
            }
        }

        string _busyMessage;
        public string BusyMessage
        {
            get { return _busyMessage; }
            private set
            {
                if (_busyMessage != value)
                {
                    _busyMessage = value;
                    RaisePropertyChanged("BusyMessage");
                }
            }
        }

        protected void AddBusy(string message)
        {
            if (_BusyMessageList == null)
            {
                _BusyMessageList = new List<string>();
            }
            _BusyMessageList.Add(message);
            IsBusy = true;
            BusyMessage = message;
        }

        /// <summary>
        /// Removes the last matching entry, so a message added twice needs two RemoveBusy calls.
        /// For example, Add A, Add B, then Remove A leaves [B], still busy and showing B. An
        /// unknown message is ignored.
        /// </summary>
        protected void RemoveBusy(string message)
        {
            if (_BusyMessageList == null)
            {
                return;
            }
            int lastIndex = _BusyMessageList.LastIndexOf(message);
            if (lastIndex == -1)
            {
                return;
            }
            _BusyMessageList.RemoveAt(lastIndex);
            if (_BusyMessageList.Count > 0)
            {
                IsBusy = true;
                BusyMessage = _BusyMessageList[_BusyMessageList.Count - 1];
            }
            else
            {
                IsBusy = false;
                BusyMessage = null;
            }
        }

        protected virtual void OnIsBusyChanged()
        {
        }

        HashSet<CancellationTokenSource> _autoCancelSources;

        internal void AddAutoCancelSource(CancellationTokenSource cts)
        {
            if (_autoCancelSources == null)
            {
                _autoCancelSources = new HashSet<CancellationTokenSource>();
            }
            _autoCancelSources.Add(cts);
        }

        internal void RemoveAutoCancelSource(CancellationTokenSource cts)
        {
            _autoCancelSources?.Remove(cts);
        }

        public override void Cleanup()
        {
            if (_autoCancelSources is not null)
            {
                // The set is detached before cancelling, so sources disposed by cancel callbacks
                // find a null set and skip removal instead of changing the set while it is being
                // enumerated. A later AddAutoCancelSource starts a new set.
                var autoCancelSources = _autoCancelSources;
                _autoCancelSources = null;
                autoCancelSources.ForEach(cts => cts.Cancel());
            }

            base.Cleanup();
        }

        public virtual bool OnBackButtonPressed()
        {
            return false;
        }

        public virtual void OnSoftBackButtonPressed()
        {
        }
    }

    public class CancelOnCleanupTokenSource : CancellationTokenSource
    {
        VmStgBase _vm;

        public CancelOnCleanupTokenSource(VmStgBase vm)
        {
            _vm = vm;
            _vm.AddAutoCancelSource(this);
        }

        /// <summary>
        /// Clearing _vm makes any repeated disposal skip the view model.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _vm?.RemoveAutoCancelSource(this);
            _vm = null;
            base.Dispose(disposing);
        }
    }
    #endregion
}
