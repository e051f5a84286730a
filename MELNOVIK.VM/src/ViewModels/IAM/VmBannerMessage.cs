/*
 * Base class for banner view models. Each banner has a title, a message, two action labels and two
 * commands. Each command is created on first use and calls an abstract handler that a subclass
 * writes. Subclasses set the texts through protected setters and call SendDismissRequested to
 * raise DismissRequested for whatever hosts the banner.
 */
using System;

using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MELNOVIK.Services;

namespace MELNOVIK.ViewModels.IAM
{
    public abstract class VmBannerMessage
    {
        protected readonly StringService _strings;

        protected VmBannerMessage()
        {
            // Resolved from the SimpleIoc default container during construction, so StringService
            // must be registered before any subclass is created.
            _strings = SimpleIoc.Default.GetInstance<StringService>();
        }

        public string Title { get; protected set; }
        public string Message { get; protected set; }
        public string Action1Text { get; protected set; }
        public string Action2Text { get; protected set; }

        public event EventHandler DismissRequested;

        RelayCommand _action1Command;
        /// <summary>
        /// Built on first access and then cached, so bindings always get the same command instance.
        /// </summary>
        public RelayCommand Action1Command => _action1Command ?? (_action1Command = new RelayCommand(Action1CommandExecute));

        RelayCommand _action2Command;
        public RelayCommand Action2Command => _action2Command ?? (_action2Command = new RelayCommand(Action2CommandExecute));

        protected abstract void Action1CommandExecute();
        protected abstract void Action2CommandExecute();

        protected void SendDismissRequested()
        {
            DismissRequested?.Invoke(this, new EventArgs());
        }
    }
}
