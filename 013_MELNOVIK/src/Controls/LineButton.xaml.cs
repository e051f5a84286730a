using System;
using System.Windows.Input;
using MELNOVIK.Model.Sports;
using MELNOVIK.ViewModels.Sports;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELNOVIK.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LineButton : ContentView
    {
        /// <summary>
        /// Changing any color recomputes the pair of colors shown, based on IsSelected.
        /// </summary>
        static void OnColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((LineButton) bindable).SetColors();
        }

        static void OnPointsChanged(BindableObject bindable, object oldValue, object newValue)
        {
        }

        static void OnOddsChanged(BindableObject bindable, object oldValue, object newValue)
        {
        }

        static void OnIsSelectedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((LineButton) bindable).SetColors();
        }

        public LineButton()
        {
            InitializeComponent();
        }

        public Color BackgroundColorNormal
        {
            get => (Color) GetValue(BackgroundColorNormalProperty);
            set { SetValue(BackgroundColorNormalProperty, value); }
        }

        public Color BackgroundColorSelected
        {
            get => (Color) GetValue(BackgroundColorSelectedProperty);
            set { SetValue(BackgroundColorSelectedProperty, value); }
        }

        public Color TextColor
        {
            get => (Color) GetValue(TextColorProperty);
            set { SetValue(TextColorProperty, value); }
        }

        public Color TextColorSelected
        {
            get => (Color) GetValue(TextColorSelectedProperty);
            set { SetValue(TextColorSelectedProperty, value); }
        }

        public string Points
        {
            get => (string) GetValue(PointsProperty);
            set { SetValue(PointsProperty, value); }
        }

        public string Odds
        {
            get => (string) GetValue(OddsProperty);
            set { SetValue(OddsProperty, value); }
        }

        public VmGameBase Game
        {
            get => (VmGameBase) GetValue(GameProperty);
            set { SetValue(GameProperty, value); }
        }

        public GamePlay GamePlay
        {
            get => (GamePlay) GetValue(GamePlayProperty);
            set { SetValue(GamePlayProperty, value); }
        }

        public int TntTeamNum
        {
            get => (int) GetValue(TntTeamNumProperty);
            set { SetValue(TntTeamNumProperty, value); }
        }

        public ICommand Command
        {
            get => (ICommand) GetValue(CommandProperty);
            set { SetValue(CommandProperty, value); }
        }

        public bool IsSelected
        {
            get => (bool) GetValue(IsSelectedProperty);
            set { SetValue(IsSelectedProperty, value); }
        }

        /// <summary>
        /// Picks the selected or the normal background and text color from the current IsSelected
        /// value.
        /// </summary>
        void SetColors()
        {
            if (IsSelected)
            {
                backgroundColor = BackgroundColorSelected;
                textColor = TextColorSelected;
            }
            else
            {
                backgroundColor = BackgroundColorNormal;
                textColor = TextColor;
            }
        }

        void OnTapped(object sender, EventArgs e)
        {
            // The button passes itself as the command parameter, so the command can read Game,
            // GamePlay and the odds from it.
            if (Command != null && Command.CanExecute(this))
            {
                Command.Execute(this);
            }
        }
    }
}
