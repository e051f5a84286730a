/*
 * Builds in code the row template for the LoadData list and runs view-model action commands as the
 * page shows or hides. Each row is a two-row grid: a one-unit separator on top, then team names
 * and a status block on the left and a prop view on the right. The start time, or the scores with
 * a vertical separator, fill the middle column, depending on the row's IsNotStarted and IsStarted
 * values. OnPageIsShowing and OnPageIsHiding both read the ItemVM in DataContext and run its
 * action events of the matching type.
 */
using System;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalaSoft.MvvmLight.Ioc;

using EVROLIN.Model;

using MELNOVIK.ViewModels;
using MELNOVIK.ViewModels.Live;
using MELNOVIK.ViewModels.Layout;


namespace MELNOVIK.Views.Live
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LiveInventoryPage : BaseContentPage, IPageLifetime
    {
        public LiveInventoryPage() : base()
        {
            // InitializeComponent has to run first, because LoadData is created by the XAML and is
            // accessed through it on the next statement.
            InitializeComponent();

            // The factory runs each time the list needs a new row, so every row gets its own view
            // tree; the bindings resolve against the ItemVM property names on the row's binding
            // context.
            this.LoadData.ItemTemplate = new DataTemplate(() =>
            {
                var grid = new Grid { Padding = new Thickness(8, 0, 0, 0), RowSpacing = 0, ColumnSpacing = 0 };
                // Row 0 is one unit high and holds only the separator line; row 1 sizes to its
                // content.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                {
                    // The -8 left margin cancels the grid's 8-unit left padding, so the separator
                    // runs the full row width.
                    var view = new BoxView { HeightRequest = 1, Margin = new Thickness(-8, 0, 0, 0), HorizontalOptions = LayoutOptions.Fill };
                    view.SetDynamicResource(BoxView.ColorProperty, "ColorSeparator");
                    grid.Children.Add(view, 0, 0);
                    Grid.SetColumnSpan(view, 2);
                }

                // Inner grid: two equal rows for away and home, a star column for team names, then
                // fixed 28- and 40-wide columns for time or scores and for the status texts.
                var textsStackLayout = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
                textsStackLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                textsStackLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                textsStackLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                textsStackLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(28) });
                textsStackLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
                {
                    var view = new Label { LineBreakMode = LineBreakMode.TailTruncation, Margin = new Thickness(0, 4, 0, 0) };
                    view.SetBinding(Label.TextProperty, new Binding { Path = nameof(ItemVM.AwayTeam) });
                    textsStackLayout.Children.Add(view, 0, 0);
                }
                {
                    var view = new Label { LineBreakMode = LineBreakMode.TailTruncation, Margin = new Thickness(0, 0, 0, 4) };
                    view.SetBinding(Label.TextProperty, new Binding { Path = nameof(ItemVM.HomeTeam) });
                    textsStackLayout.Children.Add(view, 0, 1);
                }
                {
                    // Spans both rows and both fixed columns, so the start time is centred over
                    // the space the scores and status use once a game has started.
                    var view = new Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center };
                    // Read once when the row is built, unlike SetDynamicResource, so later changes
                    // to this resource do not reach rows that already exist.
                    view.FontSize = (double)Application.Current.Resources["FontSizeMicro"];
                    // The colon is escaped so it is taken as a literal character; for a DateTime
                    // of 19:05 under an English culture this gives "7:05 PM".
                    view.SetBinding(Label.TextProperty, new Binding { StringFormat = "{0:h\\:mm tt}", Path = nameof(ItemVM.Start) });
                    view.SetBinding(Label.IsVisibleProperty, new Binding { Path = nameof(ItemVM.IsNotStarted) });
                    textsStackLayout.Children.Add(view, 1, 0);
                    Grid.SetRowSpan(view, 2);
                    Grid.SetColumnSpan(view, 2);
                }
                {
                    // The start label above and this score label both sit in column 1; the
                    // IsNotStarted and IsStarted bindings decide which one shows.
                    var view = new Label { HorizontalOptions = LayoutOptions.Fill, HorizontalTextAlignment = TextAlignment.End, Margin = new Thickness(0, 4, 8, 0) };
                    view.SetBinding(Label.TextProperty, new Binding { Path = nameof(ItemVM.AwayScore) });
                    view.SetBinding(Label.IsVisibleProperty, new Binding { Path = nameof(ItemVM.IsStarted) });
                    textsStackLayout.Children.Add(view, 1, 0);
                }
                {
                    var view = new Label { HorizontalOptions = LayoutOptions.Fill, HorizontalTextAlignment = TextAlignment.End, Margin = new Thickness(0, 0, 8, 4) };
                    view.SetBinding(Label.TextProperty, new Binding { Path = nameof(ItemVM.HomeScore) });
                    view.SetBinding(Label.IsVisibleProperty, new Binding { Path = nameof(ItemVM.IsStarted) });
                    textsStackLayout.Children.Add(view, 1, 1);
                }
                {
                    // A one-unit line at the right edge of the 28-wide score column, shown only
                    // when IsStarted is true.
                    var view = new BoxView { WidthRequest = 1, VerticalOptions = LayoutOptions.Fill, HorizontalOptions = LayoutOptions.End };
                    view.SetBinding(BoxView.IsVisibleProperty, new Binding { Path = nameof(ItemVM.IsStarted) });
                    view.SetDynamicResource(BoxView.BackgroundColorProperty, "ColorSeparator");
                    textsStackLayout.Children.Add(view, 1, 0);
                    Grid.SetRowSpan(view, 2);
                }
                {
                    var view = new StackLayout { Orientation = StackOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Center, Spacing = 0 };
                    // BoxView.IsVisibleProperty is the IsVisible property inherited from
                    // VisualElement, so this binding works on the StackLayout.
                    view.SetBinding(BoxView.IsVisibleProperty, new Binding { Path = nameof(ItemVM.IsStarted) });
                    {
                        var view2 = new Label { HorizontalOptions = LayoutOptions.Center };
                        view2.FontSize = (double)Application.Current.Resources["FontSizeMicro"];
                        view2.SetBinding(Label.TextProperty, new Binding { Path = nameof(ItemVM.StatusText1) });
                        // Visibility comes from StatusText1 through the IsNotNullOrEmpty converter
                        // resource, so the label's visibility follows its text rather than the
                        // game state.
                        view2.SetBinding(Label.IsVisibleProperty, new Binding { Converter = (IValueConverter)Application.Current.Resources["IsNotNullOrEmpty"], Path = nameof(ItemVM.StatusText1) });
                        view.Children.Add(view2);
                    }
                    {
                        var view2 = new Label { HorizontalOptions = LayoutOptions.Center };
                        view2.FontSize = (double)Application.Current.Resources["FontSizeMicro"];
                        view2.SetBinding(Label.TextProperty, new Binding { Path = nameof(ItemVM.StatusText2) });
                        view2.SetBinding(Label.IsVisibleProperty, new Binding { Converter = (IValueConverter)Application.Current.Resources["IsNotNullOrEmpty"], Path = nameof(ItemVM.StatusText2) });
                        view.Children.Add(view2);
                    }
                    textsStackLayout.Children.Add(view, 2, 0);
                    Grid.SetRowSpan(view, 2);
                }
                {
                    // This line at the right edge of the status column has no visibility binding
                    // and is shown in every row.
                    var view = new BoxView { WidthRequest = 1, VerticalOptions = LayoutOptions.Fill, HorizontalOptions = LayoutOptions.End };
                    view.SetDynamicResource(BoxView.BackgroundColorProperty, "ColorSeparator");
                    textsStackLayout.Children.Add(view, 2, 0);
                    Grid.SetRowSpan(view, 2);
                }
                grid.Children.Add(textsStackLayout, 0, 1);

                {
                    var b = new Binding { Path = nameof(ItemVM.PrincipalProp) };
                    var view = new PropView();
                    view.SetBinding(PropView.PropProperty, b);
                    // The control template is picked per row from PrincipalProp through the
                    // converter resource, so the same PropView can look different for each prop
                    // value.
                    view.SetBinding(TemplatedView.ControlTemplateProperty, new Binding { Converter = (IValueConverter)Application.Current.Resources["PropToControlTemplateConverter"], Path = nameof(ItemVM.PrincipalProp) });
                    grid.Children.Add(view, 1, 1);
                }

                return grid;
            });
        }

        /// <summary>
        /// DataContext must be an ItemVM. With any other object the as-cast yields null and the
        /// ActionEvents access throws.
        /// </summary>
        public override void OnPageIsShowing()
        {
            // Menus are closed before any load command runs. Entries without a command are
            // skipped, and the rest run in list order with their own parameter. CanExecute is not
            // checked.
            this.CloseAllMenus();

            var ae = (this.DataContext as ItemVM).ActionEvents.Where(a => a.ActionCommand != null && a.ActionType == ActionEventVMType.OnLoaded);
            foreach (var a in ae)
                a.ActionCommand.Execute(a.ActionCommandParam);
        }

        /// <summary>
        /// Mirrors OnPageIsShowing for OnUnloaded entries, with the same DataContext requirement,
        /// but it does not close menus.
        /// </summary>
        public override void OnPageIsHiding()
        {
            var ae = (this.DataContext as ItemVM).ActionEvents.Where(a => a.ActionCommand != null && a.ActionType == ActionEventVMType.OnUnloaded);
            foreach (var a in ae)
                a.ActionCommand.Execute(a.ActionCommandParam);
        }
    }
}
