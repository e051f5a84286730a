/*
 * Makes a ContentView tappable: a TapGestureRecognizer added in the constructor raises Clicked and
 * then runs the bound command with the stored parameter. The Command setter moves the
 * CanExecuteChanged subscription from the old command to the new one and sets IsEnabled from
 * CanExecute(null), and each later CanExecuteChanged recomputes it the same way. Pressed and
 * disabled colours live in a ButtonColors holder, which the PressedColor and DisabledColor
 * properties read and write.
 */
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
        /// <summary>
        /// Pressed and disabled colours of the button, kept for the platform renderer.
        /// </summary>
        public sealed class ButtonColors
        {
            public Color PressedColor { get; set; }
            public Color DisabledColor { get; set; }
        }

        /// <summary>
        /// Created once with the control; the colour properties write into this instance and never
        /// replace it.
        /// </summary>
        readonly ButtonColors button = new ButtonColors ();
        ICommand command;
        object commandParameter;

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create (nameof (Command), typeof (ICommand), typeof (ContentButton),
                propertyChanged: (bindable, oldValue, newValue) => ((ContentButton)bindable).Command = (ICommand)newValue);

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create (nameof (CommandParameter), typeof (object), typeof (ContentButton),
                propertyChanged: (bindable, oldValue, newValue) => ((ContentButton)bindable).CommandParameter = newValue);

        /// <summary>
        /// Defaults to Color.Default; a change goes through the PressedColor setter into the
        /// holder.
        /// </summary>
        public static readonly BindableProperty PressedColorProperty =
            BindableProperty.Create (nameof (PressedColor), typeof (Color), typeof (ContentButton), Color.Default,
                propertyChanged: (bindable, oldValue, newValue) => ((ContentButton)bindable).PressedColor = (Color)newValue);

        public static readonly BindableProperty DisabledColorProperty =
            BindableProperty.Create (nameof (DisabledColor), typeof (Color), typeof (ContentButton), Color.Default,
                propertyChanged: (bindable, oldValue, newValue) => ((ContentButton)bindable).DisabledColor = (Color)newValue);

        public ContentButton ()
        {
            // A tap raises Clicked and runs the command with CommandParameter.
            GestureRecognizers.Add (new TapGestureRecognizer {
                Command = new Xamarin.Forms.Command (() => {
                    // Clicked is raised first, even when the command is null or refuses. The
                    // command check then uses the parameter current at tap time.
                    SendClicked ();
                    if (command != null && command.CanExecute (commandParameter))
                        command.Execute (commandParameter);
                })
            });
        }

        protected override void OnPropertyChanging (string propertyName = null)
        {
            base.OnPropertyChanging (propertyName);
        }

        /// <summary>
        /// Colours go straight to the inner button; nothing is stored here.
        /// </summary>
        public Color PressedColor {
            get { return button.PressedColor; }
            set { button.PressedColor = value; }
        }

        public Color DisabledColor {
            get { return button.DisabledColor; }
            set { button.DisabledColor = value; }
        }

        /// <summary>
        /// Setting a command re-evaluates IsEnabled at once; a null command leaves the control
        /// enabled.
        /// </summary>
        public ICommand Command {
            set {
                // Detaching first means a command set twice still holds a single subscription, and
                // a replaced command no longer changes IsEnabled.
                if (command != null)
                    command.CanExecuteChanged -= CommandCanExecuteChanged;
                command = value;
                if (command != null)
                    command.CanExecuteChanged += CommandCanExecuteChanged;
                OnCommandChanged ();
            }
        }

        public object CommandParameter {
            // Only stored; IsEnabled is not recomputed here because that check ignores the
            // parameter.
            set { commandParameter = value; }
        }

        /// <summary>
        /// Raised through SendClicked on every tap, before the command runs.
        /// </summary>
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

        /// <summary>
        /// Applies the same rule as OnCommandChanged whenever the subscribed command signals a
        /// change.
        /// </summary>
        void CommandCanExecuteChanged (object sender, EventArgs eventArgs)
        {
            IsEnabled = command == null ? true : command.CanExecute (null);
        }
    }
}
