/*
 * A tappable menu row with main text, a subtext, a path-drawn icon and a separator, whose enabled
 * state follows the bound command. Each bindable property's change callback refreshes only the
 * part it affects, through UpdateTextLabel, UpdateSubTextLabel, UpdateIcon or UpdateSeparator.
 * Those methods pick the normal or disabled color from IsEnabled at the moment they run. Assigning
 * a command subscribes to its CanExecuteChanged, sets IsEnabled from CanExecute(null) and repaints
 * the text and icon, and each later CanExecuteChanged event repeats that. A tap runs the current
 * command with a null parameter.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public partial class MenuItem : ContentView
    {
        public MenuItem()
        {
            InitializeComponent();

            // Listens to the row's own property changes so that IsVisible can be mirrored onto the
            // tap area.
            this.PropertyChanged += MenuItem_PropertyChanged;
        }

        /// <summary>
        /// Its change callback moves the CanExecuteChanged subscription from the old command to the
        /// new one. No default is given, so a row without a command has no tap action.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(
                propertyName: nameof(Command),
				returnType: typeof(ICommand),
        		declaringType: typeof(MenuItem),
                propertyChanged: CommandPropertyChanged);
        /// <summary>
        /// All but Text and IconPath are write-only, so internal code reads values through GetValue.
        /// </summary>
        public ICommand Command
        {
            set => SetValue(CommandProperty, value);
        }
        private static void CommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
			(bindable as MenuItem)?.CommandChanged((ICommand)oldValue, (ICommand)newValue);
		}

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(
                propertyName: nameof(Text),
				returnType: typeof(string),
        		declaringType: typeof(MenuItem),
                propertyChanged: TextPropertyChanged);
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
        /// <summary>
        /// Text and both of its colors go through UpdateTextLabel, so changing any one of them
        /// rewrites both the label text and its color.
        /// </summary>
        private static void TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
			(bindable as MenuItem)?.UpdateTextLabel();
		}

		public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(
                propertyName: nameof(TextColor),
				returnType: typeof(Color),
        		declaringType: typeof(MenuItem),
                propertyChanged: TextColorPropertyChanged);
        public Color TextColor
        {
            set => SetValue(TextColorProperty, value);
        }
        private static void TextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
			(bindable as MenuItem)?.UpdateTextLabel();
		}

		public static readonly BindableProperty DisabledTextColorProperty =
            BindableProperty.Create(
                propertyName: nameof(DisabledTextColor),
				returnType: typeof(Color),
        		declaringType: typeof(MenuItem),
                propertyChanged: DisabledTextColorPropertyChanged);
        public Color DisabledTextColor
        {
            set => SetValue(DisabledTextColorProperty, value);
        }
        private static void DisabledTextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
			(bindable as MenuItem)?.UpdateTextLabel();
		}


		public static readonly BindableProperty SubTextProperty =
			BindableProperty.Create(
				propertyName: nameof(SubText),
				returnType: typeof(string),
				declaringType: typeof(MenuItem),
				propertyChanged: SubTextPropertyChanged);
		public string SubText
		{
			set => SetValue(SubTextProperty, value);
		}
		/// <summary>
		/// The subtext value and both subtext colors all rewrite the whole subtext label through
		/// UpdateSubTextLabel.
		/// </summary>
		private static void SubTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			(bindable as MenuItem)?.UpdateSubTextLabel();
		}

		public static readonly BindableProperty SubTextColorProperty =
            BindableProperty.Create(
                propertyName: nameof(SubTextColor),
				returnType: typeof(Color),
        		declaringType: typeof(MenuItem),
                propertyChanged: SubTextColorPropertyChanged);
        public Color SubTextColor
        {
            set => SetValue(SubTextColorProperty, value);
        }
        private static void SubTextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
			(bindable as MenuItem)?.UpdateSubTextLabel();
		}

		public static readonly BindableProperty DisabledSubTextColorProperty =
            BindableProperty.Create(
                propertyName: nameof(DisabledSubTextColor),
				returnType: typeof(Color),
        		declaringType: typeof(MenuItem),
                propertyChanged: DisabledSubTextColorPropertyChanged);
        public Color DisabledSubTextColor
        {
            set => SetValue(DisabledSubTextColorProperty, value);
        }
        private static void DisabledSubTextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
			(bindable as MenuItem)?.UpdateSubTextLabel();
		}



		public static readonly BindableProperty IconFillColorProperty =
            BindableProperty.Create(
                propertyName: nameof(IconFillColor),
				returnType: typeof(Color),
        		declaringType: typeof(MenuItem),
                propertyChanged: IconFillColorPropertyChanged);
        public Color IconFillColor
        {
            set => SetValue(IconFillColorProperty, value);
        }
        /// <summary>
        /// The icon path and both fill colors all rebuild the icon through UpdateIcon.
        /// </summary>
        private static void IconFillColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
			(bindable as MenuItem)?.UpdateIcon();
		}

		public static readonly BindableProperty DisabledIconFillColorProperty =
            BindableProperty.Create(
                propertyName: nameof(DisabledIconFillColor),
				returnType: typeof(Color),
        		declaringType: typeof(MenuItem),
                propertyChanged: DisabledIconFillColorPropertyChanged);
        public Color DisabledIconFillColor
        {
            set => SetValue(DisabledIconFillColorProperty, value);
        }
        private static void DisabledIconFillColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
			(bindable as MenuItem)?.UpdateIcon();
		}

        public static readonly BindableProperty IconPathProperty =
            BindableProperty.Create(
                propertyName: nameof(IconPath),
				returnType: typeof(string),
        		declaringType: typeof(MenuItem),
                propertyChanged: IconPathPropertyChanged);
        public String IconPath
        {
            get => (string)GetValue(IconPathProperty);
            set => SetValue(IconPathProperty, value);
        }
        private static void IconPathPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
			(bindable as MenuItem)?.UpdateIcon();
		}

        public static readonly BindableProperty SeparatorColorProperty =
            BindableProperty.Create(
                propertyName: nameof(SeparatorColor),
				returnType: typeof(Color),
        		declaringType: typeof(MenuItem),
                propertyChanged: SeparatorColorPropertyChanged);
        public Color SeparatorColor
        {
            set => SetValue(SeparatorColorProperty, value);
        }
        private static void SeparatorColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
			(bindable as MenuItem)?.UpdateSeparator();
		}

		/// <summary>
		/// Executes the current command with a null parameter and does not check CanExecute first.
		/// With no command set, a tap does nothing.
		/// </summary>
		private void OnTapped(object sender, EventArgs e)
        {
            ((ICommand)GetValue(CommandProperty))?.Execute(null);
        }

		private void MenuItem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// The sender is this row, since the constructor subscribes this handler to the row's
			// own event.
			var contentView = (ContentView)sender;

            if (e.PropertyName == MenuItem.IsVisibleProperty.PropertyName)
            {
                // Copies the row's visibility onto TapArea whenever IsVisible changes; all other
                // property changes are ignored.
                this.TapArea.IsVisible = contentView.IsVisible;
            }
		}

		void UpdateTextLabel()
        {
			this.TextLabel.Text = (string)GetValue(TextProperty);
			// The color is chosen from IsEnabled as it stands now, so it switches only when an
			// update method runs again, as CommandChanged and Command_CanExecuteChanged make
			// happen.
			this.TextLabel.TextColor = this.IsEnabled ? (Color)GetValue(TextColorProperty) : (Color)GetValue(DisabledTextColorProperty);
        }

		void UpdateSubTextLabel()
		{
			this.SubTextLabel.Text = (string)GetValue(SubTextProperty);
			this.SubTextLabel.TextColor = this.IsEnabled ? (Color)GetValue(SubTextColorProperty) : (Color)GetValue(DisabledSubTextColorProperty);
		}

        void UpdateIcon()
        {
			var svgsource = (string)GetValue(IconPathProperty);

			this.IconPanel.Path = svgsource;
			this.IconPanel.FillColor = this.IsEnabled ? (Color)GetValue(IconFillColorProperty) : (Color)GetValue(DisabledIconFillColorProperty);
			// Passes the row's binding context down to the icon on each refresh, so the icon sees
			// the context that is current when this runs.
			this.IconPanel.BindingContext = this.BindingContext;
		}

		void UpdateSeparator()
		{
            this.Separator.BackgroundColor = (Color)GetValue(SeparatorColorProperty);
		}

		/// <summary>
		/// Detaches from the old command before attaching to the new one, so events from a replaced
		/// command no longer reach this row.
		/// </summary>
		void CommandChanged(ICommand oldCommand, ICommand newCommand)
        {
			if(oldCommand != null)
			{
				oldCommand.CanExecuteChanged -= this.Command_CanExecuteChanged;
			}

			if (newCommand != null)
			{
				newCommand.CanExecuteChanged += Command_CanExecuteChanged;
                // IsEnabled is set only when a command is present; clearing the command leaves
                // IsEnabled at its last value.
                this.IsEnabled = newCommand.CanExecute(null);
            }

			// Repaints the icon and main text with the new enabled state. The subtext label is not
			// refreshed here and keeps its color until one of its own properties changes.
			UpdateIcon();
			UpdateTextLabel();
		}

        void Command_CanExecuteChanged(object sender, EventArgs e)
        {
            // Uses the current command rather than sender, and if the command has been cleared the
            // event changes nothing.
            var command = (ICommand)GetValue(CommandProperty);

            if (command != null)
            {
				// Disable the UI if the command cannot be executed
                this.IsEnabled = command.CanExecute(null);

				// As in CommandChanged, the subtext is left as it is.
				UpdateTextLabel();
				UpdateIcon();
            }
		}
	}
}
