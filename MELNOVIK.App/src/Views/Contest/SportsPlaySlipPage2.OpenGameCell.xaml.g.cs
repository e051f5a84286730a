using Xamarin.Forms;

namespace MELNOVIK.Views.Contest
{
    public partial class SportsPlaySlipPage2 : global::MELNOVIK.Views.BaseContentPage, MELNOVIK.ViewModels.IPageLifetime, global::MELNOVIK.Controls.IRequiresKeyboardOverlapHelp
    {
        private ViewCell CreateSelectionPairCell()
        {
            var headingLabel = new Label();
            headingLabel.SetBinding(Label.TextProperty, "Heading");
            headingLabel.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("Heading", converter: (IValueConverter)FindTemplateResource("IsNotNullOrEmpty")));
            headingLabel.SetDynamicResource(Label.TextColorProperty, "ColorForegroundSecondary");
            headingLabel.FontSize = (double)FindTemplateResource("FontSizeMicro");

            var timeSpan = new Span();
            timeSpan.SetBinding(Span.TextProperty, new Binding("GameDt", stringFormat: "{0:h\\:mm tt }"));
            var visitorSpan = new Span();
            visitorSpan.SetBinding(Span.TextProperty, "VTeam");
            var atSpan = new Span { Text = " at " };
            var homeSpan = new Span();
            homeSpan.SetBinding(Span.TextProperty, "HTeam");

            var matchupText = new FormattedString();
            matchupText.Spans.Add(timeSpan);
            matchupText.Spans.Add(visitorSpan);
            matchupText.Spans.Add(atSpan);
            matchupText.Spans.Add(homeSpan);

            var matchupLabel = new Label { FormattedText = matchupText };

            var layout = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(8, 4, 8, 0)
            };
            layout.Children.Add(headingLabel);
            layout.Children.Add(matchupLabel);
            layout.Children.Add(CreateSelectionPairGrid("SelectionPair1"));
            layout.Children.Add(CreateSelectionPairGrid("SelectionPair2"));

            return new ViewCell { View = layout };
        }

        private Grid CreateSelectionPairGrid(string pairPath)
        {
            var selectionGrid = new Grid
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                ColumnSpacing = 0
            };
            selectionGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            selectionGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            selectionGrid.Children.Add(CreateSelectionButton(0, "SelectionButtonLeftStyle", pairPath + ".LeftItem"));
            selectionGrid.Children.Add(CreateSelectionButton(1, "SelectionButtonRightStyle", pairPath + ".RightItem"));
            return selectionGrid;
        }

        private global::MELNOVIK.Controls.ButtonEx CreateSelectionButton(int column, string styleKey, string itemPath)
        {
            var button = new global::MELNOVIK.Controls.ButtonEx();
            Grid.SetColumn(button, column);
            button.Style = (Style)FindTemplateResource(styleKey);
            button.SetBinding(Button.TextProperty, itemPath + ".Description");
            button.SetBinding(VisualElement.BackgroundColorProperty,
                new Binding(itemPath + ".pickSelectionType", converter: (IValueConverter)FindTemplateResource("SelectionBackgroundColorConverter")));
            button.SetBinding(Button.TextColorProperty,
                new Binding(itemPath + ".pickSelectionType", converter: (IValueConverter)FindTemplateResource("SelectionForegroundColorConverter")));
            button.SetBinding(Button.BorderColorProperty,
                new Binding(itemPath.Remove(itemPath.LastIndexOf('.')) + ".MandatoryPickStatus", converter: (IValueConverter)FindTemplateResource("MandatoryPickStatusColorConverter")));
            button.SetBinding(Button.CommandProperty, itemPath + ".ToggleSelectedCommand");
            return button;
        }

        private object FindTemplateResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
