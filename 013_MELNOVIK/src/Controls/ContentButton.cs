using System;
using System.Windows.Input;

using Device = Xamarin.Forms.Device;
using Button = Xamarin.Forms.Button;
using ContentView = Xamarin.Forms.ContentView;
using View = Xamarin.Forms.View;
using BindableProperty = Xamarin.Forms.BindableProperty;
using Color = Xamarin.Forms.Color;

using System.ComponentModel;
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public partial class ContentButton : ContentView
    {
        public ContentButton ()
        {
        }

        protected override void OnPropertyChanging (string propertyName = null)
        {
            base.OnPropertyChanging (propertyName);
        }

        /// <summary>
        /// Colours go straight to the inner button; nothing is stored here.
        /// </summary>
        public Color PressedColor {
            set { button.PressedColor = value; }
        }

        public Color DisabledColor {
            set { button.DisabledColor = value; }
        }

        /// <summary>
        /// Setting a command re-evaluates IsEnabled at once; a null command leaves the control
        /// enabled.
        /// </summary>
        public ICommand Command {
            set {
                command = value;
                OnCommandChanged ();
            }
        }

        public object CommandParameter {
            set { commandParameter = value; }
        }

        public event EventHandler Clicked;

        /// <summary>
        /// Copies the handler to a local so an unsubscribe between the check and the call cannot
        /// raise on null.
        /// </summary>
        [EditorBrowsable (EditorBrowsableState.Never)]
        public void SendClicked ()
        {
            EventHandler eventHandler = Clicked;
            if (eventHandler != null)
                eventHandler (this, EventArgs.Empty);
        }

        void OnCommandChanged ()
        {
            // CanExecute is asked with null, not with CommandParameter.
            IsEnabled = command == null ? true : command.CanExecute (null);
        }

        void CommandCanExecuteChanged (object sender, EventArgs eventArgs)
        {
            IsEnabled = command == null ? true : command.CanExecute (null);
        }
    }
}
