using System.Windows.Input;

using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public partial class CardSelectionButton : Grid
    {
        #region Constructor

        /// <summary>
        /// Each Set call reads vSelectButton, so it must already exist when this constructor runs;
        /// these calls push the field defaults onto it.
        /// </summary>
        public CardSelectionButton()
        {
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
            BackgroundColor = isSelected == true ? backgroundColorSelected : backgroundColorNormal;
            vSelectButton.TextColor = isSelected == true ? textColorSelected : textColorNormal;
        }

        void SetCommand()
        {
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
            vSelectButton.Text = text;
        }

        #endregion
    }
}
