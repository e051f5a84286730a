/*
 * Card-style toggle built from a grid holding one transparent button. The grid's background and
 * the button's text colour switch between a normal pair and a selected pair, while text, corner
 * radius, command and parameter pass straight through to the button. Each bindable property's
 * change callback calls the matching write-only CLR setter, which saves the value in a private
 * field and then calls a Set method that reapplies the fields to the button or grid. The Set
 * methods read only fields, so they can run in any order, and the constructor calls them once so
 * the button starts from the field defaults.
 */
using System.Windows.Input;

using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public partial class CardSelectionButton : Grid
    {
        #region Private Fields

        /// <summary>
        /// The inner button; it is transparent so the grid's background shows the selection.
        /// </summary>
        readonly Button vSelectButton = new Button { BackgroundColor = Color.Transparent };

        /// <summary>
        /// The two colour pairs read by SetColors; isSelected picks which member of each pair is
        /// shown.
        /// </summary>
        Color backgroundColorNormal;
        Color backgroundColorSelected;
        /// <summary>
        /// Kept only so SetCommand and SetCommandParameter can push them onto the inner button.
        /// </summary>
        ICommand command;
        object commandParameter;
        /// <summary>
        /// Only its TopLeft value is ever read.
        /// </summary>
        CornerRadius cornerRadius;
        /// <summary>
        /// Starts false, so the normal colours are the ones applied first.
        /// </summary>
        bool isSelected;
        string text;
        Color textColorNormal;
        Color textColorSelected;

        #endregion

        #region Bindable Properties

        /// <summary>
        /// Each one passes a bound or styled value to the matching setter below.
        /// </summary>
        public static readonly BindableProperty BackgroundColorNormalProperty =
            BindableProperty.Create(nameof(BackgroundColorNormal), typeof(Color), typeof(CardSelectionButton),
                propertyChanged: (bindable, oldValue, newValue) => ((CardSelectionButton)bindable).BackgroundColorNormal = (Color)newValue);

        /// <summary>
        /// Same pattern as the property above: the callback casts newValue and hands it to the CLR
        /// setter, which triggers the matching Set method.
        /// </summary>
        public static readonly BindableProperty BackgroundColorSelectedProperty =
            BindableProperty.Create(nameof(BackgroundColorSelected), typeof(Color), typeof(CardSelectionButton),
                propertyChanged: (bindable, oldValue, newValue) => ((CardSelectionButton)bindable).BackgroundColorSelected = (Color)newValue);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(CardSelectionButton),
                propertyChanged: (bindable, oldValue, newValue) => ((CardSelectionButton)bindable).Command = (ICommand)newValue);

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(CardSelectionButton),
                propertyChanged: (bindable, oldValue, newValue) => ((CardSelectionButton)bindable).CommandParameter = newValue);

        /// <summary>
        /// A value with different corners, such as 8,0,0,8, is reduced by SetCornerRadius to its
        /// top-left 8 on every corner.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(CornerRadius), typeof(CardSelectionButton),
                propertyChanged: (bindable, oldValue, newValue) => ((CardSelectionButton)bindable).CornerRadius = (CornerRadius)newValue);

        /// <summary>
        /// Setting IsSelected in code writes only the field, not this property, so the two can
        /// differ; a later SetValue with the value already stored here raises no callback.
        /// </summary>
        public static readonly BindableProperty IsSelectedProperty =
            BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(CardSelectionButton),
                propertyChanged: (bindable, oldValue, newValue) => ((CardSelectionButton)bindable).IsSelected = (bool)newValue);

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(CardSelectionButton),
                propertyChanged: (bindable, oldValue, newValue) => ((CardSelectionButton)bindable).Text = (string)newValue);

        public static readonly BindableProperty TextColorNormalProperty =
            BindableProperty.Create(nameof(TextColorNormal), typeof(Color), typeof(CardSelectionButton),
                propertyChanged: (bindable, oldValue, newValue) => ((CardSelectionButton)bindable).TextColorNormal = (Color)newValue);

        public static readonly BindableProperty TextColorSelectedProperty =
            BindableProperty.Create(nameof(TextColorSelected), typeof(Color), typeof(CardSelectionButton),
                propertyChanged: (bindable, oldValue, newValue) => ((CardSelectionButton)bindable).TextColorSelected = (Color)newValue);

        #endregion

        #region Constructor

        /// <summary>
        /// Each Set call reads vSelectButton, so it must already exist when this constructor runs;
        /// these calls push the field defaults onto it.
        /// </summary>
        public CardSelectionButton()
        {
            // The button goes into the grid's only cell, so it sits over the grid's background.
            Children.Add(vSelectButton);
            // With isSelected false, this applies backgroundColorNormal and textColorNormal.
            SetColors();
            SetText();
            SetCornerRadius();
            SetCommand();
            SetCommandParameter();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// All public properties are write-only: each setter stores the value, then reapplies it to
        /// the inner button or the grid.
        /// </summary>
        public Color BackgroundColorNormal
        {
            set
            {
                backgroundColorNormal = value;
                SetColors();
            }
        }

        public Color BackgroundColorSelected
        {
            set
            {
                backgroundColorSelected = value;
                SetColors();
            }
        }

        public ICommand Command
        {
            set
            {
                command = value;
                SetCommand();
            }
        }

        public object CommandParameter
        {
            set
            {
                commandParameter = value;
                SetCommandParameter();
            }
        }

        public CornerRadius CornerRadius
        {
            set
            {
                cornerRadius = value;
                SetCornerRadius();
            }
        }

        public bool IsSelected
        {
            set
            {
                // Only the flag is stored; SetColors then picks the matching background and text
                // colour together.
                isSelected = value;
                SetColors();
            }
        }

        public string Text
        {
            set
            {
                text = value;
                SetText();
            }
        }

        public Color TextColorNormal
        {
            set
            {
                textColorNormal = value;
                SetColors();
            }
        }

        public Color TextColorSelected
        {
            set
            {
                textColorSelected = value;
                SetColors();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Both colours follow isSelected, so changing any one colour or the selection re-evaluates
        /// background and text together.
        /// </summary>
        void SetColors()
        {
            // The background goes on the grid, not the button. Example: isSelected true with
            // backgroundColorSelected blue gives a blue grid and textColorSelected on the button.
            BackgroundColor = isSelected == true ? backgroundColorSelected : backgroundColorNormal;
            vSelectButton.TextColor = isSelected == true ? textColorSelected : textColorNormal;
        }

        void SetCommand()
        {
            // The inner Button runs this command on click with its own CommandParameter; a null
            // command leaves a click with no action.
            vSelectButton.Command = command;
        }

        void SetCommandParameter()
        {
            vSelectButton.CommandParameter = commandParameter;
        }

        void SetCornerRadius()
        {
            // Only the top-left radius is used, truncated to int, so 12.7 becomes 12 on all
            // corners.
            vSelectButton.CornerRadius = (int)cornerRadius.TopLeft;
        }

        void SetText()
        {
            // A null text leaves the button with no label.
            vSelectButton.Text = text;
        }

        #endregion
    }
}
