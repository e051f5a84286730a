/*
 * A tappable line view that colors a frame and two labels by selection state and reports taps
 * through a command. The four color properties and IsSelected all route through SetColors, which
 * writes the chosen background to the frame and the chosen text color to both labels via the
 * write-only backgroundColor and textColor setters. Game, GamePlay, TntTeamNum and Command have no
 * change handlers and are read only at tap time, when they are packed into a selection argument
 * for Command.
 */
using System;
using System.Windows.Input;
using MELNOVIK.Model.Sports;
using MELNOVIK.Models;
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

        /// <summary>
        /// Property defaults never fire their changed handlers, so SetColors first runs when a
        /// color or IsSelected is actually set; until then the frame and labels keep their own
        /// colors.
        /// </summary>
        public LineButton()
        {
            InitializeComponent();
        }

        public static readonly BindableProperty BackgroundColorNormalProperty =
            BindableProperty.Create(nameof(BackgroundColorNormal), typeof(Color), typeof(LineButton), Color.Default, propertyChanged: OnColorChanged);

        public static readonly BindableProperty BackgroundColorSelectedProperty =
            BindableProperty.Create(nameof(BackgroundColorSelected), typeof(Color), typeof(LineButton), Color.Default, propertyChanged: OnColorChanged);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(LineButton), Color.Default, propertyChanged: OnColorChanged);

        public static readonly BindableProperty TextColorSelectedProperty =
            BindableProperty.Create(nameof(TextColorSelected), typeof(Color), typeof(LineButton), Color.Default, propertyChanged: OnColorChanged);

        public static readonly BindableProperty PointsProperty =
            BindableProperty.Create(nameof(Points), typeof(string), typeof(LineButton), null, propertyChanged: OnPointsChanged);

        public static readonly BindableProperty OddsProperty =
            BindableProperty.Create(nameof(Odds), typeof(string), typeof(LineButton), null, propertyChanged: OnOddsChanged);

        /// <summary>
        /// Game has no default, so it is null until bound; OnTapped then builds a GameSelectionArgs
        /// with a null game, because null is not a TntLineModel.
        /// </summary>
        public static readonly BindableProperty GameProperty =
            BindableProperty.Create(nameof(Game), typeof(VmGameBase), typeof(LineButton));

        /// <summary>
        /// GamePlay goes into the tap argument only when Game is not a TntLineModel.
        /// </summary>
        public static readonly BindableProperty GamePlayProperty =
            BindableProperty.Create(nameof(GamePlay), typeof(GamePlay), typeof(LineButton), default(GamePlay));

        /// <summary>
        /// TntTeamNum is the reverse of GamePlay: it is used only when Game is a TntLineModel and
        /// ignored otherwise.
        /// </summary>
        public static readonly BindableProperty TntTeamNumProperty =
            BindableProperty.Create(nameof(TntTeamNum), typeof(int), typeof(LineButton), 0);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(LineButton));

        /// <summary>
        /// Flipping IsSelected swaps the whole color pair at once rather than one color at a time.
        /// </summary>
        public static readonly BindableProperty IsSelectedProperty =
            BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(LineButton), false, propertyChanged: OnIsSelectedChanged);

        /// <summary>
        /// The pair of colors SetColors picks, applied to the frame and the two labels.
        /// </summary>
        Color backgroundColor
        {
            // Write-only, so nothing reads the applied color back; the bindable properties stay
            // the source of the values.
            set => LineFrame.BackgroundColor = value;
        }

        Color textColor
        {
            set
            {
                PointsLabel.TextColor = value;
                OddsLabel.TextColor = value;
            }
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
            // Both branches set background and text together, so the shown pair always matches one
            // state. Example: with IsSelected true, BackgroundColorSelected is painted on the
            // frame and TextColorSelected on both labels; setting TextColor at that moment still
            // reruns this method but changes nothing visible until IsSelected turns false.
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
            // The command gets what the game list's SelectionCommand expects: a tournament line
            // is keyed by team number, any other game by play.
            var args = Game is TntLineModel ? (object) new TntSelectionArgs(Game, TntTeamNum) : new GameSelectionArgs(Game, GamePlay);
            // CanExecute receives the same argument object that Execute will get, so the command
            // can refuse a particular game and play or team; with no Command bound the tap does
            // nothing.
            if (Command != null && Command.CanExecute(args))
            {
                Command.Execute(args);
            }
        }
    }
}
