/*
 * Builds a score-prediction card in code for one game: a heading, a line with start time and
 * teams, two pick pairs, tie-breaker text, validation errors and a numeric total-score entry.
 * CreateScorePredictionView assembles the stack and calls CreateSelectionGrid for each pair, which
 * in turn calls CreateSelectionItem for its left and right buttons. All bindings are relative
 * paths, so the view only shows data once a binding context with those properties reaches it.
 * Every style, converter and size comes through FindResource, which checks page resources before
 * application resources.
 */
namespace MELNOVIK.Views.Contest;

using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using MELNOVIK.Controls;
using MELNOVIK.ViewModels;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SportsPlaySlipPage2 : BaseContentPage, IPageLifetime
{
    public SportsPlaySlipPage2()
    {
        InitializeComponent();
        new PageTransparent(this);
    }

    private View CreateScorePredictionView()
    {
        // Main content
        var mainContent = new StackLayout
        {
            Spacing = 0,
            Padding = new Thickness(8, 4, 8, 0)
        };

        // Heading
        var title = new Label();
        title.SetBinding(Label.TextProperty, "Heading");
        // The heading hides when Heading is null or empty. If the converter key is missing,
        // FindResource returns null and the cast yields null without throwing.
        title.SetBinding(VisualElement.IsVisibleProperty, new Binding("Heading", converter: (IValueConverter)FindResource("IsNotNullOrEmpty")));
        title.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
        // Unboxing a null result to double throws, so the FontSizeMicro resource must exist
        // wherever this view is built.
        title.FontSize = (double)FindResource("FontSizeMicro");
        mainContent.Children.Add(title);

        // Game info
        var gameInfo = new Label();
        var formattedString = new FormattedString();
        var gameTimeSpan = new Span();
        // The escaped colon is literal and the trailing space separates the time from the visiting
        // team. In an English culture, a 19:05 game reads "7:05 PM ".
        gameTimeSpan.SetBinding(Span.TextProperty, new Binding("GameDt", stringFormat: "{0:h\\:mm tt }"));
        formattedString.Spans.Add(gameTimeSpan);
        var visitingTeamSpan = new Span();
        visitingTeamSpan.SetBinding(Span.TextProperty, "VTeam");
        formattedString.Spans.Add(visitingTeamSpan);
        // This joins the spans into text such as "7:05 PM Visitors at Home".
        formattedString.Spans.Add(new Span { Text = " at " });
        var homeTeamSpan = new Span();
        homeTeamSpan.SetBinding(Span.TextProperty, "HTeam");
        formattedString.Spans.Add(homeTeamSpan);
        gameInfo.FormattedText = formattedString;
        mainContent.Children.Add(gameInfo);

        // Selection Pair 1
        mainContent.Children.Add(CreateSelectionGrid("SelectionPair1"));

        // Selection Pair 2
        mainContent.Children.Add(CreateSelectionGrid("SelectionPair2"));

        // Tie Breaker
        var tieBreakerLabel = new Label
        {
            Text = "Tie Breaker",
            FontAttributes = FontAttributes.Bold,
            FontFamily = "CustomBoldFont"
        };
        tieBreakerLabel.FontSize = Device.GetNamedSize(NamedSize.Medium, tieBreakerLabel.GetType());
        mainContent.Children.Add(tieBreakerLabel);

        var tieBreakerDesc = new Label
        {
            Text = "Predict the exact total score of this game. This will be used as a tie breaker, if necessary."
        };
        mainContent.Children.Add(tieBreakerDesc);

        // Validation
        var validationStack = new ItemsStack
        {
            EnableJiggleChildBindingContext = true,
            Margin = new Thickness(0)
        };
        validationStack.SetDynamicResource(VisualElement.StyleProperty, "ValidationErrorStackStyle");
        // The "Not" converter inverts IsValid, so the error list shows only while TotalScoreEdit
        // is invalid. Its items come from TotalScoreEdit.Errors.
        validationStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("TotalScoreEdit.IsValid", converter: (IValueConverter)FindResource("Not")));
        validationStack.SetBinding(ItemsStack.ItemsSourceProperty, "TotalScoreEdit.Errors");
        mainContent.Children.Add(validationStack);

        var totalScoreEntry = new EntryEx
        {
            StyleId = "TotalScoreEntry",
            Keyboard = Keyboard.Numeric,
            Placeholder = "Exact total score",
            ReturnType = ReturnType.Done
        };
        // TwoWay writes typed text back to TotalScoreEdit.Value, which drives the IsValid and
        // Errors bindings above.
        totalScoreEntry.SetBinding(Entry.TextProperty, "TotalScoreEdit.Value", BindingMode.TwoWay);
        totalScoreEntry.SetBinding(EntryEx.IsValidProperty, "TotalScoreEdit.IsValid");
        mainContent.Children.Add(totalScoreEntry);

        // Each call gives its stack a fresh name scope, so "TotalScoreEntry" resolves inside this
        // view and does not clash across several built views.
        var nameScope = new NameScope();
        NameScope.SetNameScope(mainContent, nameScope);
        ((INameScope)nameScope).RegisterName("TotalScoreEntry", totalScoreEntry);

        return mainContent;
    }

    /// <summary>
    /// Two star columns split the width equally. The left item goes in column 0 and the right item
    /// in column 1.
    /// </summary>
    private Grid CreateSelectionGrid(string pairPath)
    {
        var selectionGrid = new Grid
        {
            Margin = new Thickness(0),
            Padding = new Thickness(0),
            ColumnSpacing = 0
        };
        selectionGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        selectionGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

        selectionGrid.Children.Add(CreateSelectionItem(pairPath, "LeftItem", "SelectionButtonLeftStyle", 0));
        selectionGrid.Children.Add(CreateSelectionItem(pairPath, "RightItem", "SelectionButtonRightStyle", 1));

        return selectionGrid;
    }

    private VerticalStackLayout CreateSelectionItem(string pairPath, string itemName, string styleKey, int column)
    {
        var item = new VerticalStackLayout();
        Grid.SetColumn(item, column);

        // For example, "SelectionPair1" and "LeftItem" give "SelectionPair1.LeftItem", so the
        // button text binds to SelectionPair1.LeftItem.Description.
        string itemPath = pairPath + "." + itemName;
        // Unlike a double, a missing style casts to null without throwing.
        var button = new ButtonEx
        {
            Style = (Style)FindResource(styleKey)
        };
        button.SetBinding(Button.TextProperty, itemPath + ".Description");
        button.SetBinding(VisualElement.BackgroundColorProperty, new Binding(itemPath + ".pickSelectionType", converter: (IValueConverter)FindResource("SelectionBackgroundColorConverter")));
        button.SetBinding(Button.TextColorProperty, new Binding(itemPath + ".pickSelectionType", converter: (IValueConverter)FindResource("SelectionForegroundColorConverter")));
        // The border binds at pair level rather than item level, so both buttons of a pair share
        // the same status colour.
        button.SetBinding(Button.BorderColorProperty, new Binding(pairPath + ".MandatoryPickStatus", converter: (IValueConverter)FindResource("MandatoryPickStatusColorConverter")));
        button.SetBinding(Button.CommandProperty, itemPath + ".ToggleSelectedCommand");
        button.LineBreakMode = LineBreakMode.WordWrap;
        item.Children.Add(button);

        return item;
    }

    /// <summary>
    /// Returns the first match from the page's own Resources, then from the current application's,
    /// and returns null when neither holds the key.
    /// </summary>
    private object FindResource(string key)
    {
        if (Resources != null && Resources.TryGetValue(key, out var value))
            return value;
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;
        return null;
    }
}
