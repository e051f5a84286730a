/*
 * Builds in code the visual tree for one game row: a root grid with a thin top separator, a nested
 * game grid in the left half and a prop view in the lower right cell. Each label, the outs
 * visualizer and the prop view get their content from bindings with no Source, so they resolve
 * against whatever BindingContext the row receives. Visibility also comes from bindings, while
 * colors come from dynamic resources and font sizes and converters from static resources. Each
 * resource lookup gets its own service provider whose parent chain lists the target and its
 * ancestors, nearest first, ahead of the entries of parentValues. Every element is created inside
 * the call, so each call returns a new tree.
 */
using MELNOVIK.ViewModels.Live;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.ViewModels;
using EVROLIN.Model.Core.SportsData.Activities;
using System.Reflection;
using System.Runtime.CompilerServices;
using pelneren.MVVM.Model;
using EVROLIN.Model.Sports;
using MELNOVIK.Geoloc;
using EVROLIN.Model.Core;
using MELNOVIK.Model;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml.Diagnostics;
using Xamarin.Forms.Xaml.Internals;

namespace MELNOVIK.Views.Live
{
    public partial class LiveInventoryPage : BaseContentPage, MELNOVIK.ViewModels.IPageLifetime
    {

		private sealed partial class GameRowTemplate
		{
			/// <summary>
			/// Builds one row tree and returns its root. Each resource lookup reads
			/// parentValues.Length, so that field must be non-null before this is called.
			/// </summary>
			internal object LoadDataTemplate()
			{
				// Every element and extension is declared up front and only takes effect once it
				// is configured and added to a parent. The order that matters is the wiring
				// further down: children are configured before being added, and converters are set
				// before their bindings are produced.
				RowDefinition separatorRow = new RowDefinition();
				RowDefinition contentRow = new RowDefinition();
				ColumnDefinition leftColumn = new ColumnDefinition();
				ColumnDefinition rightColumn = new ColumnDefinition();
				DynamicResourceExtension topSeparatorColor = new DynamicResourceExtension();
				// Holds the most recently built value-target provider. Each lookup reassigns it
				// just before registering it as the IReferenceProvider, so it only describes the
				// current lookup.
				object parentTargetType;
				BoxView topSeparator = new BoxView();
				RowDefinition awayRow = new RowDefinition();
				RowDefinition homeRow = new RowDefinition();
				ColumnDefinition teamColumn = new ColumnDefinition();
				ColumnDefinition scoreColumn = new ColumnDefinition();
				ColumnDefinition statusColumn = new ColumnDefinition();
				BindingExtension awayTeamBinding = new BindingExtension();
				Label awayTeamLabel = new Label();
				BindingExtension homeTeamBinding = new BindingExtension();
				Label homeTeamLabel = new Label();
				BindingExtension startTimeBinding = new BindingExtension();
				BindingExtension notStartedBinding = new BindingExtension();
				StaticResourceExtension startTimeFontSize = new StaticResourceExtension();
				Label startTimeLabel = new Label();
				BindingExtension awayScoreBinding = new BindingExtension();
				BindingExtension awayScoreVisibleBinding = new BindingExtension();
				Label awayScoreLabel = new Label();
				BindingExtension homeScoreBinding = new BindingExtension();
				BindingExtension homeScoreVisibleBinding = new BindingExtension();
				Label homeScoreLabel = new Label();
				BindingExtension scoreSeparatorVisibleBinding = new BindingExtension();
				DynamicResourceExtension scoreSeparatorColor = new DynamicResourceExtension();
				BoxView scoreSeparator = new BoxView();
				BindingExtension statusVisibleBinding = new BindingExtension();
				BindingExtension statusText1Binding = new BindingExtension();
				StaticResourceExtension statusText1Converter = new StaticResourceExtension();
				BindingExtension statusText1VisibleBinding = new BindingExtension();
				StaticResourceExtension statusText1FontSize = new StaticResourceExtension();
				Label statusText1Label = new Label();
				BindingExtension outsBinding = new BindingExtension();
				DynamicResourceExtension outsColor = new DynamicResourceExtension();
				MELNOVIK.Controls.BaseballOutsVisualizer outsVisualizer = new MELNOVIK.Controls.BaseballOutsVisualizer();
				BindingExtension statusText2Binding = new BindingExtension();
				StaticResourceExtension statusText2Converter = new StaticResourceExtension();
				BindingExtension statusText2VisibleBinding = new BindingExtension();
				StaticResourceExtension statusText2FontSize = new StaticResourceExtension();
				Label statusText2Label = new Label();
				StackLayout statusStack = new StackLayout();
				DynamicResourceExtension statusSeparatorColor = new DynamicResourceExtension();
				BoxView statusSeparator = new BoxView();
				Grid gameGrid = new Grid();
				BindingExtension propBinding = new BindingExtension();
				StaticResourceExtension propTemplateConverter = new StaticResourceExtension();
				BindingExtension propTemplateBinding = new BindingExtension();
				PropView propView = new PropView();
				Grid rootGrid = new Grid();
                // One name scope is attached to the root and handed to every value-target provider
                // below, so all resource lookups for this row share it.
                NameScope namescope = new NameScope();
                NameScope.SetNameScope(rootGrid, namescope);
                // The 8 left padding insets both columns. For a row 300 wide, the two star columns
                // get (300 - 8) / 2 = 146 each. The top separator undoes this inset with a
                // negative margin.
                rootGrid.SetValue(Layout.PaddingProperty, new Thickness(8.0, 0.0, 0.0, 0.0));
                rootGrid.SetValue(Grid.RowSpacingProperty, 0.0);
                rootGrid.SetValue(Grid.ColumnSpacingProperty, 0.0);
                // Row 0 is fixed at 1 unit high for the separator line. Row 1 is Auto, so the
                // row's height grows to fit the game grid and the prop view.
                separatorRow.SetValue(RowDefinition.HeightProperty, new GridLengthTypeConverter().ConvertFromInvariantString("1"));
                rootGrid.RowDefinitions.Add(separatorRow);
                contentRow.SetValue(RowDefinition.HeightProperty, new GridLengthTypeConverter().ConvertFromInvariantString("Auto"));
                rootGrid.RowDefinitions.Add(contentRow);
                // Two equal star columns split the padded width in half. Column 0 holds the game
                // grid and column 1 holds only the prop view in row 1.
                leftColumn.SetValue(ColumnDefinition.WidthProperty, new GridLengthTypeConverter().ConvertFromInvariantString("1*"));
                rootGrid.ColumnDefinitions.Add(leftColumn);
                rightColumn.SetValue(ColumnDefinition.WidthProperty, new GridLengthTypeConverter().ConvertFromInvariantString("1*"));
                rootGrid.ColumnDefinitions.Add(rightColumn);
                // The separator spans both columns of row 0. Its -8 left margin cancels the root's
                // 8 left padding, so the line starts at the row's left edge while the content
                // stays inset.
                topSeparator.SetValue(Grid.RowProperty, 0);
                topSeparator.SetValue(Grid.ColumnProperty, 0);
                topSeparator.SetValue(Grid.ColumnSpanProperty, 2);
                topSeparator.SetValue(View.MarginProperty, new Thickness(-8.0, 0.0, 0.0, 0.0));
                topSeparator.SetValue(VisualElement.HeightRequestProperty, 1.0);
                topSeparator.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Fill);
                // The color comes from the ColorSeparator key as a dynamic resource, so the line
                // follows later changes to that resource instead of keeping the value found now.
                topSeparatorColor.Key = "ColorSeparator";
                DynamicResourceExtension dynamicResourceExtension = topSeparatorColor;
                // This service provider serves one lookup only. It supplies the target element and
                // property, a reference provider, a type resolver and a markup position. Each
                // later lookup builds its own provider from scratch in the same shape.
                XamlServiceProvider xamlServiceProvider = new XamlServiceProvider();
                XamlServiceProvider serviceProvider = xamlServiceProvider;
                Type serviceType = typeof(IProvideValueTarget);
                // The parent chain puts the target first, then its ancestors, then every entry of
                // parentValues shifted past the local entries. Here there are 2 local entries:
                // with a parentValues of length 3 the array has 5 slots, and parentValues fills
                // slots 2 to 4.
                int num = parentValues.Length;
                object[] array = new object[num + 2];
                Array.Copy(parentValues, 0, array, 2, num);
                array[0] = topSeparator; //Child view
                array[1] = rootGrid;
                // The target property is BoxView.ColorProperty, the same property the dynamic
                // resource is attached to below.
                object simpleValueTargetProvider = new Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(array, BoxView.ColorProperty, namescope);
                parentTargetType = simpleValueTargetProvider;
                serviceProvider.Add(serviceType, (IProvideValueTarget)simpleValueTargetProvider);
                // The same provider object also answers IReferenceProvider requests made during
                // this lookup.
                xamlServiceProvider.Add(typeof(IReferenceProvider), (IReferenceProvider)parentTargetType);
                Type serviceType2 = typeof(IXamlTypeResolver);
                // This prefix map lets the type resolver turn prefixed type names into CLR types.
                // The same ten prefixes are rebuilt for every lookup below, so a type that a
                // resource expression names by prefix has to be covered in each copy.
                XmlNamespaceResolver xmlNamespaceResolver = new XmlNamespaceResolver();
                xmlNamespaceResolver.Add("views", "clr-namespace:MELNOVIK.Views");
                xmlNamespaceResolver.Add("", "http://xamarin.com/schemas/2014/forms");
                xmlNamespaceResolver.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                xmlNamespaceResolver.Add("d", "http://schemas.microsoft.com/expression/blend/2008");
                xmlNamespaceResolver.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                xmlNamespaceResolver.Add("controls", "clr-namespace:MELNOVIK.Controls");
                xmlNamespaceResolver.Add("conv", "clr-namespace:MELNOVIK.Converters");
                xmlNamespaceResolver.Add("model", "clr-namespace:SL.Model;assembly=SL.Model.Core");
                xmlNamespaceResolver.Add("vmLive", "clr-namespace:MELNOVIK.ViewModels.Live;assembly=MELNOVIK.VM");
                xmlNamespaceResolver.Add("local", "clr-namespace:MELNOVIK.Views.Live");
                // Types that are not qualified by an assembly resolve against the assembly that
                // contains GameRowTemplate.
                xamlServiceProvider.Add(serviceType2, new XamlTypeResolver(xmlNamespaceResolver, typeof(GameRowTemplate).GetTypeInfo().Assembly));
                // Records the markup line and column of this expression, so an error raised while
                // providing the value can point back to it.
                xamlServiceProvider.Add(typeof(IXmlLineInfoProvider), new XmlLineInfoProvider(new XmlLineInfo(646, 46)));
                // ProvideValue only yields a DynamicResource carrying the key. The actual link is
                // made by SetDynamicResource on the next line, which keeps the property updated
                // when the resource under that key changes.
                DynamicResource dynamicResource = ((IMarkupExtension<DynamicResource>)dynamicResourceExtension).ProvideValue(xamlServiceProvider);
                topSeparator.SetDynamicResource(BoxView.ColorProperty, dynamicResource.Key);
                rootGrid.Children.Add((View)topSeparator);
                // RegisterSourceInfo only ties the element to its markup file and position for
                // debugging tools. It has no effect on layout or bindings.
                VisualDiagnostics.RegisterSourceInfo(topSeparator, new Uri("Views/Live/LiveInventoryPage.xaml" + ";assembly=" + "MELNOVIK.App", UriKind.RelativeOrAbsolute), 644, 38);
                // The game grid sits in row 1, column 0, the left half below the separator. Zero
                // spacing lets the 1-wide separator lines touch the cells they border.
                gameGrid.SetValue(Grid.RowProperty, 1);
                gameGrid.SetValue(Grid.ColumnProperty, 0);
                gameGrid.SetValue(Grid.RowSpacingProperty, 0.0);
                gameGrid.SetValue(Grid.ColumnSpacingProperty, 0.0);
                // Two equal star rows put the away team on top and the home team below, each
                // taking half of the game grid's height.
                awayRow.SetValue(RowDefinition.HeightProperty, new GridLengthTypeConverter().ConvertFromInvariantString("*"));
                gameGrid.RowDefinitions.Add(awayRow);
                homeRow.SetValue(RowDefinition.HeightProperty, new GridLengthTypeConverter().ConvertFromInvariantString("*"));
                gameGrid.RowDefinitions.Add(homeRow);
                teamColumn.SetValue(ColumnDefinition.WidthProperty, new GridLengthTypeConverter().ConvertFromInvariantString("*"));
                gameGrid.ColumnDefinitions.Add(teamColumn);
                // The score column is fixed at 28 and the status column at 40, so the team column
                // takes the rest. Continuing the 300-wide example, the team column gets 146 - 28 -
                // 40 = 78.
                scoreColumn.SetValue(ColumnDefinition.WidthProperty, new GridLengthTypeConverter().ConvertFromInvariantString("28"));
                gameGrid.ColumnDefinitions.Add(scoreColumn);
                statusColumn.SetValue(ColumnDefinition.WidthProperty, new GridLengthTypeConverter().ConvertFromInvariantString("40"));
                gameGrid.ColumnDefinitions.Add(statusColumn);
                // The away team name goes in the top-left cell and the home team name in the
                // bottom-left cell.
                awayTeamLabel.SetValue(Grid.RowProperty, 0);
                awayTeamLabel.SetValue(Grid.ColumnProperty, 0);
                // The binding has no Source, so it resolves against the row's BindingContext.
                // ProvideValue turns the configured extension into the BindingBase passed to
                // SetBinding, and no service provider is passed for it.
                awayTeamBinding.Path = "AwayTeam";
                BindingBase bindingBase = ((IMarkupExtension<BindingBase>)awayTeamBinding).ProvideValue((IServiceProvider)null);
                awayTeamLabel.SetBinding(Label.TextProperty, bindingBase);
                // A top margin on the away label and a bottom margin on the home label keep the
                // names 4 units from the row's edges. Tail truncation keeps long names on one line
                // inside the team column.
                awayTeamLabel.SetValue(View.MarginProperty, new Thickness(0.0, 4.0, 0.0, 0.0));
                awayTeamLabel.SetValue(Label.LineBreakModeProperty, LineBreakMode.TailTruncation);
                gameGrid.Children.Add((View)awayTeamLabel);
                VisualDiagnostics.RegisterSourceInfo(awayTeamLabel, new Uri("Views/Live/LiveInventoryPage.xaml" + ";assembly=" + "MELNOVIK.App", UriKind.RelativeOrAbsolute), 664, 42);
                homeTeamLabel.SetValue(Grid.RowProperty, 1);
                homeTeamLabel.SetValue(Grid.ColumnProperty, 0);
                homeTeamBinding.Path = "HomeTeam";
                BindingBase bindingBase2 = ((IMarkupExtension<BindingBase>)homeTeamBinding).ProvideValue((IServiceProvider)null);
                homeTeamLabel.SetBinding(Label.TextProperty, bindingBase2);
                homeTeamLabel.SetValue(View.MarginProperty, new Thickness(0.0, 0.0, 0.0, 4.0));
                homeTeamLabel.SetValue(Label.LineBreakModeProperty, LineBreakMode.TailTruncation);
                gameGrid.Children.Add((View)homeTeamLabel);
                VisualDiagnostics.RegisterSourceInfo(homeTeamLabel, new Uri("Views/Live/LiveInventoryPage.xaml" + ";assembly=" + "MELNOVIK.App", UriKind.RelativeOrAbsolute), 665, 42);
                // The start time covers both rows and both the score and status columns, 28 + 40 =
                // 68 wide, and is centered there. It shares those cells with the scores and the
                // status stack, so the visibility bindings decide which of them shows.
                startTimeLabel.SetValue(Grid.RowProperty, 0);
                startTimeLabel.SetValue(Grid.ColumnProperty, 1);
                startTimeLabel.SetValue(Grid.RowSpanProperty, 2);
                startTimeLabel.SetValue(Grid.ColumnSpanProperty, 2);
                startTimeLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                startTimeLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                // StringFormat must be set before ProvideValue, which copies the extension's
                // settings into the returned binding. The format gives an unpadded hour, minutes
                // and the AM/PM designator: a Start of 19:05 shows as 7:05 PM under an English
                // culture. The colon is escaped because, unescaped in a custom DateTime format, it
                // stands for the culture's time separator.
                startTimeBinding.StringFormat = "{0:h\\:mm tt}";
                startTimeBinding.Path = "Start";
                BindingBase bindingBase3 = ((IMarkupExtension<BindingBase>)startTimeBinding).ProvideValue((IServiceProvider)null);
                startTimeLabel.SetBinding(Label.TextProperty, bindingBase3);
                // The start time is visible only while IsNotStarted is true. Scores and status
                // bind IsStarted instead, so if both flags are true, or both false, the
                // overlapping cells show both sets of elements or neither.
                notStartedBinding.Path = "IsNotStarted";
                BindingBase bindingBase4 = ((IMarkupExtension<BindingBase>)notStartedBinding).ProvideValue((IServiceProvider)null);
                startTimeLabel.SetBinding(VisualElement.IsVisibleProperty, bindingBase4);
                // The font size is a static resource. It is looked up once, through the parent
                // chain below, and cast to double, so a missing key or a value that is not a
                // double fails right here. Later changes to that resource are not picked up.
                startTimeFontSize.Key = "FontSizeMicro";
                StaticResourceExtension staticResourceExtension = startTimeFontSize;
                XamlServiceProvider xamlServiceProvider2 = new XamlServiceProvider();
                XamlServiceProvider serviceProvider2 = xamlServiceProvider2;
                Type serviceType3 = typeof(IProvideValueTarget);
                int num2 = parentValues.Length;
                // There are three local entries this time: the label, the game grid that contains
                // it, then the root grid, nearest first, ahead of parentValues.
                object[] array2 = new object[num2 + 3];
                Array.Copy(parentValues, 0, array2, 3, num2);
                array2[0] = startTimeLabel;
                array2[1] = gameGrid;
                array2[2] = rootGrid;
                object simpleValueTargetProvider2 = new Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(array2, Label.FontSizeProperty, namescope);
                parentTargetType = simpleValueTargetProvider2;
                serviceProvider2.Add(serviceType3, (IProvideValueTarget)simpleValueTargetProvider2);
                xamlServiceProvider2.Add(typeof(IReferenceProvider), (IReferenceProvider)parentTargetType);
                Type serviceType4 = typeof(IXamlTypeResolver);
                XmlNamespaceResolver xmlNamespaceResolver2 = new XmlNamespaceResolver();
                xmlNamespaceResolver2.Add("views", "clr-namespace:MELNOVIK.Views");
                xmlNamespaceResolver2.Add("", "http://xamarin.com/schemas/2014/forms");
                xmlNamespaceResolver2.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                xmlNamespaceResolver2.Add("d", "http://schemas.microsoft.com/expression/blend/2008");
                xmlNamespaceResolver2.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                xmlNamespaceResolver2.Add("controls", "clr-namespace:MELNOVIK.Controls");
                xmlNamespaceResolver2.Add("conv", "clr-namespace:MELNOVIK.Converters");
                xmlNamespaceResolver2.Add("model", "clr-namespace:SL.Model;assembly=SL.Model.Core");
                xmlNamespaceResolver2.Add("vmLive", "clr-namespace:MELNOVIK.ViewModels.Live;assembly=MELNOVIK.VM");
                xmlNamespaceResolver2.Add("local", "clr-namespace:MELNOVIK.Views.Live");
                xamlServiceProvider2.Add(serviceType4, new XamlTypeResolver(xmlNamespaceResolver2, typeof(GameRowTemplate).GetTypeInfo().Assembly));
                xamlServiceProvider2.Add(typeof(IXmlLineInfoProvider), new XmlLineInfoProvider(new XmlLineInfo(671, 48)));
                // The provided value is cast to double and assigned to FontSize. The assigned
                // value, not the label, is then registered with this markup position.
                object startTimeFontSizeValue = startTimeLabel.FontSize = (double)((IMarkupExtension)staticResourceExtension).ProvideValue(xamlServiceProvider2);
                VisualDiagnostics.RegisterSourceInfo(startTimeFontSizeValue, new Uri("Views/Live/LiveInventoryPage.xaml" + ";assembly=" + "MELNOVIK.App", UriKind.RelativeOrAbsolute), 671, 48);
                gameGrid.Children.Add(startTimeLabel);
                VisualDiagnostics.RegisterSourceInfo(startTimeLabel, new Uri("Views/Live/LiveInventoryPage.xaml" + ";assembly=" + "MELNOVIK.App", UriKind.RelativeOrAbsolute), 668, 42);
                // The away score goes in row 0 and the home score in row 1, both in the 28-wide
                // score column.
                awayScoreLabel.SetValue(Grid.RowProperty, 0);
                awayScoreLabel.SetValue(Grid.ColumnProperty, 1);
                awayScoreBinding.Path = "AwayScore";
                BindingBase bindingBase5 = ((IMarkupExtension<BindingBase>)awayScoreBinding).ProvideValue((IServiceProvider)null);
                awayScoreLabel.SetBinding(Label.TextProperty, bindingBase5);
                // The scores show only while IsStarted is true. Before a game starts, the column
                // is left to the centered start time.
                awayScoreVisibleBinding.Path = "IsStarted";
                BindingBase bindingBase6 = ((IMarkupExtension<BindingBase>)awayScoreVisibleBinding).ProvideValue((IServiceProvider)null);
                awayScoreLabel.SetBinding(VisualElement.IsVisibleProperty, bindingBase6);
                awayScoreLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Fill);
                // Right-aligned text with an 8 right margin keeps the digits clear of the
                // separator line at the score column's right edge.
                awayScoreLabel.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("End"));
                awayScoreLabel.SetValue(View.MarginProperty, new Thickness(0.0, 4.0, 8.0, 0.0));
                gameGrid.Children.Add(awayScoreLabel);
                VisualDiagnostics.RegisterSourceInfo(awayScoreLabel, new Uri("Views/Live/LiveInventoryPage.xaml" + ";assembly=" + "MELNOVIK.App", UriKind.RelativeOrAbsolute), 674, 42);
                // The home score mirrors the away score, with the margin flipped to the bottom so
                // both stay 4 units from the row's edges.
                homeScoreLabel.SetValue(Grid.RowProperty, 1);
                homeScoreLabel.SetValue(Grid.ColumnProperty, 1);
                homeScoreBinding.Path = "HomeScore";
                BindingBase bindingBase7 = ((IMarkupExtension<BindingBase>)homeScoreBinding).ProvideValue((IServiceProvider)null);
                homeScoreLabel.SetBinding(Label.TextProperty, bindingBase7);
                homeScoreVisibleBinding.Path = "IsStarted";
                BindingBase bindingBase8 = ((IMarkupExtension<BindingBase>)homeScoreVisibleBinding).ProvideValue((IServiceProvider)null);
                homeScoreLabel.SetBinding(VisualElement.IsVisibleProperty, bindingBase8);
                homeScoreLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Fill);
                homeScoreLabel.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("End"));
                homeScoreLabel.SetValue(View.MarginProperty, new Thickness(0.0, 0.0, 8.0, 4.0));
                gameGrid.Children.Add(homeScoreLabel);
                VisualDiagnostics.RegisterSourceInfo(homeScoreLabel, new Uri("Views/Live/LiveInventoryPage.xaml" + ";assembly=" + "MELNOVIK.App", UriKind.RelativeOrAbsolute), 678, 42);
                // This is a 1-wide vertical line spanning both rows. HorizontalOptions End pins it
                // to the right edge of the score column, and like the scores it appears only for
                // started games.
                scoreSeparator.SetValue(Grid.RowProperty, 0);
                scoreSeparator.SetValue(Grid.ColumnProperty, 1);
                scoreSeparator.SetValue(Grid.RowSpanProperty, 2);
                scoreSeparator.SetValue(VisualElement.WidthRequestProperty, 1.0);
                scoreSeparator.SetValue(View.VerticalOptionsProperty, LayoutOptions.Fill);
                scoreSeparator.SetValue(View.HorizontalOptionsProperty, LayoutOptions.End);
                scoreSeparatorVisibleBinding.Path = "IsStarted";
                BindingBase bindingBase9 = ((IMarkupExtension<BindingBase>)scoreSeparatorVisibleBinding).ProvideValue((IServiceProvider)null);
                scoreSeparator.SetBinding(VisualElement.IsVisibleProperty, bindingBase9);
                // It uses the same dynamic ColorSeparator key as the top line, but applied to
                // BackgroundColor rather than Color.
                scoreSeparatorColor.Key = "ColorSeparator";
                DynamicResourceExtension dynamicResourceExtension2 = scoreSeparatorColor;
                XamlServiceProvider xamlServiceProvider3 = new XamlServiceProvider();
                XamlServiceProvider serviceProvider3 = xamlServiceProvider3;
                Type serviceType5 = typeof(IProvideValueTarget);
                int num3 = parentValues.Length;
                object[] array3 = new object[num3 + 3];
                Array.Copy(parentValues, 0, array3, 3, num3);
                array3[0] = scoreSeparator;
                array3[1] = gameGrid;
                array3[2] = rootGrid;
                // The target property here is BackgroundColorProperty, matching the
                // SetDynamicResource call below.
                object simpleValueTargetProvider3 = new Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(array3, VisualElement.BackgroundColorProperty, namescope);
                parentTargetType = simpleValueTargetProvider3;
                serviceProvider3.Add(serviceType5, (IProvideValueTarget)simpleValueTargetProvider3);
                xamlServiceProvider3.Add(typeof(IReferenceProvider), (IReferenceProvider)parentTargetType);
                Type serviceType6 = typeof(IXamlTypeResolver);
                XmlNamespaceResolver xmlNamespaceResolver3 = new XmlNamespaceResolver();
                xmlNamespaceResolver3.Add("views", "clr-namespace:MELNOVIK.Views");
                xmlNamespaceResolver3.Add("", "http://xamarin.com/schemas/2014/forms");
                xmlNamespaceResolver3.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                xmlNamespaceResolver3.Add("d", "http://schemas.microsoft.com/expression/blend/2008");
                xmlNamespaceResolver3.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                xmlNamespaceResolver3.Add("controls", "clr-namespace:MELNOVIK.Controls");
                xmlNamespaceResolver3.Add("conv", "clr-namespace:MELNOVIK.Converters");
                xmlNamespaceResolver3.Add("model", "clr-namespace:SL.Model;assembly=SL.Model.Core");
                xmlNamespaceResolver3.Add("vmLive", "clr-namespace:MELNOVIK.ViewModels.Live;assembly=MELNOVIK.VM");
                xmlNamespaceResolver3.Add("local", "clr-namespace:MELNOVIK.Views.Live");
                xamlServiceProvider3.Add(serviceType6, new XamlTypeResolver(xmlNamespaceResolver3, typeof(GameRowTemplate).GetTypeInfo().Assembly));
                xamlServiceProvider3.Add(typeof(IXmlLineInfoProvider), new XmlLineInfoProvider(new XmlLineInfo(686, 50)));
                DynamicResource dynamicResource2 = ((IMarkupExtension<DynamicResource>)dynamicResourceExtension2).ProvideValue(xamlServiceProvider3);
                scoreSeparator.SetDynamicResource(VisualElement.BackgroundColorProperty, dynamicResource2.Key);
                gameGrid.Children.Add(scoreSeparator);
                VisualDiagnostics.RegisterSourceInfo(scoreSeparator, new Uri("Views/Live/LiveInventoryPage.xaml" + ";assembly=" + "MELNOVIK.App", UriKind.RelativeOrAbsolute), 684, 42);
                // This vertical stack has no spacing and is centered vertically across both rows
                // of the 40-wide status column. It holds, in order, the first status text, the
                // outs visualizer and the second status text.
                statusStack.SetValue(Grid.RowProperty, 0);
                statusStack.SetValue(Grid.ColumnProperty, 2);
                statusStack.SetValue(Grid.RowSpanProperty, 2);
                statusStack.SetValue(StackLayout.OrientationProperty, StackOrientation.Vertical);
                statusStack.SetValue(StackLayout.SpacingProperty, 0.0);
                statusStack.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Fill);
                statusStack.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                // Hiding the stack for games not yet started also hides all three children,
                // whatever their own visibility bindings say.
                statusVisibleBinding.Path = "IsStarted";
                BindingBase bindingBase10 = ((IMarkupExtension<BindingBase>)statusVisibleBinding).ProvideValue((IServiceProvider)null);
                statusStack.SetBinding(VisualElement.IsVisibleProperty, bindingBase10);
                // StatusText1 feeds the label's text directly. A second binding on the same path
                // drives the label's visibility.
                statusText1Binding.Path = "StatusText1";
                BindingBase bindingBase11 = ((IMarkupExtension<BindingBase>)statusText1Binding).ProvideValue((IServiceProvider)null);
                statusText1Label.SetBinding(Label.TextProperty, bindingBase11);
                // The visibility binding gets its converter from the static resource under the key
                // IsNotNullOrEmpty. The converter's output, not the text itself, is what sets
                // IsVisible.
                statusText1Converter.Key = "IsNotNullOrEmpty";
                StaticResourceExtension staticResourceExtension2 = statusText1Converter;
                XamlServiceProvider xamlServiceProvider4 = new XamlServiceProvider();
                XamlServiceProvider serviceProvider4 = xamlServiceProvider4;
                Type serviceType7 = typeof(IProvideValueTarget);
                int num4 = parentValues.Length;
                // There are five local entries: the binding extension whose Converter property is
                // the target, then the label, the stack, the game grid and the root grid. The
                // resource lookup therefore starts next to the label.
                object[] array4 = new object[num4 + 5];
                Array.Copy(parentValues, 0, array4, 5, num4);
                array4[0] = statusText1VisibleBinding;
                array4[1] = statusText1Label;
                array4[2] = statusStack;
                array4[3] = gameGrid;
                array4[4] = rootGrid;
                // The target is a CLR property found by reflection, BindingExtension.Converter,
                // rather than a bindable property. The value is set on the extension before the
                // extension becomes a binding.
                object simpleValueTargetProvider4 = new Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(array4, typeof(BindingExtension).GetRuntimeProperty("Converter"), namescope);
                parentTargetType = simpleValueTargetProvider4;
                serviceProvider4.Add(serviceType7, (IProvideValueTarget)simpleValueTargetProvider4);
                xamlServiceProvider4.Add(typeof(IReferenceProvider), (IReferenceProvider)parentTargetType);
                Type serviceType8 = typeof(IXamlTypeResolver);
                XmlNamespaceResolver xmlNamespaceResolver4 = new XmlNamespaceResolver();
                xmlNamespaceResolver4.Add("views", "clr-namespace:MELNOVIK.Views");
                xmlNamespaceResolver4.Add("", "http://xamarin.com/schemas/2014/forms");
                xmlNamespaceResolver4.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                xmlNamespaceResolver4.Add("d", "http://schemas.microsoft.com/expression/blend/2008");
                xmlNamespaceResolver4.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                xmlNamespaceResolver4.Add("controls", "clr-namespace:MELNOVIK.Controls");
                xmlNamespaceResolver4.Add("conv", "clr-namespace:MELNOVIK.Converters");
                xmlNamespaceResolver4.Add("model", "clr-namespace:SL.Model;assembly=SL.Model.Core");
                xmlNamespaceResolver4.Add("vmLive", "clr-namespace:MELNOVIK.ViewModels.Live;assembly=MELNOVIK.VM");
                xmlNamespaceResolver4.Add("local", "clr-namespace:MELNOVIK.Views.Live");
                xamlServiceProvider4.Add(serviceType8, new XamlTypeResolver(xmlNamespaceResolver4, typeof(GameRowTemplate).GetTypeInfo().Assembly));
                xamlServiceProvider4.Add(typeof(IXmlLineInfoProvider), new XmlLineInfoProvider(new XmlLineInfo(692, 52)));
                // The converter is assigned before Path and before ProvideValue, which reads both.
                // Assigning it afterwards would leave the label's visibility binding without a
                // converter. The cast fails here if the resource is not an IValueConverter.
                object statusText1ConverterValue = statusText1VisibleBinding.Converter = (IValueConverter)((IMarkupExtension)staticResourceExtension2).ProvideValue(xamlServiceProvider4);
                VisualDiagnostics.RegisterSourceInfo(statusText1ConverterValue, new Uri("Views/Live/LiveInventoryPage.xaml" + ";assembly=" + "MELNOVIK.App", UriKind.RelativeOrAbsolute), 692, 52);
                statusText1VisibleBinding.Path = "StatusText1";
                BindingBase bindingBase12 = ((IMarkupExtension<BindingBase>)statusText1VisibleBinding).ProvideValue((IServiceProvider)null);
                statusText1Label.SetBinding(VisualElement.IsVisibleProperty, bindingBase12);
                // This repeats the FontSizeMicro lookup used for the start time, with a parent
                // chain that now includes the stack.
                statusText1FontSize.Key = "FontSizeMicro";
                StaticResourceExtension staticResourceExtension3 = statusText1FontSize;
                XamlServiceProvider xamlServiceProvider5 = new XamlServiceProvider();
                XamlServiceProvider serviceProvider5 = xamlServiceProvider5;
                Type serviceType9 = typeof(IProvideValueTarget);
                int num5 = parentValues.Length;
                // There are four local entries: the label, the stack, the game grid and the root
                // grid.
                object[] array5 = new object[num5 + 4];
                Array.Copy(parentValues, 0, array5, 4, num5);
                array5[0] = statusText1Label;
                array5[1] = statusStack;
                array5[2] = gameGrid;
                array5[3] = rootGrid;
                object simpleValueTargetProvider5 = new Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(array5, Label.FontSizeProperty, namescope);
                parentTargetType = simpleValueTargetProvider5;
                serviceProvider5.Add(serviceType9, (IProvideValueTarget)simpleValueTargetProvider5);
                xamlServiceProvider5.Add(typeof(IReferenceProvider), (IReferenceProvider)parentTargetType);
                Type serviceType10 = typeof(IXamlTypeResolver);
                XmlNamespaceResolver xmlNamespaceResolver5 = new XmlNamespaceResolver();
                xmlNamespaceResolver5.Add("views", "clr-namespace:MELNOVIK.Views");
                xmlNamespaceResolver5.Add("", "http://xamarin.com/schemas/2014/forms");
                xmlNamespaceResolver5.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                xmlNamespaceResolver5.Add("d", "http://schemas.microsoft.com/expression/blend/2008");
                xmlNamespaceResolver5.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                xmlNamespaceResolver5.Add("controls", "clr-namespace:MELNOVIK.Controls");
                xmlNamespaceResolver5.Add("conv", "clr-namespace:MELNOVIK.Converters");
                xmlNamespaceResolver5.Add("model", "clr-namespace:SL.Model;assembly=SL.Model.Core");
                xmlNamespaceResolver5.Add("vmLive", "clr-namespace:MELNOVIK.ViewModels.Live;assembly=MELNOVIK.VM");
                xmlNamespaceResolver5.Add("local", "clr-namespace:MELNOVIK.Views.Live");
                xamlServiceProvider5.Add(serviceType10, new XamlTypeResolver(xmlNamespaceResolver5, typeof(GameRowTemplate).GetTypeInfo().Assembly));
                xamlServiceProvider5.Add(typeof(IXmlLineInfoProvider), new XmlLineInfoProvider(new XmlLineInfo(693, 52)));
                object statusText1FontSizeValue = statusText1Label.FontSize = (double)((IMarkupExtension)staticResourceExtension3).ProvideValue(xamlServiceProvider5);
                VisualDiagnostics.RegisterSourceInfo(statusText1FontSizeValue, new Uri("Views/Live/LiveInventoryPage.xaml" + ";assembly=" + "MELNOVIK.App", UriKind.RelativeOrAbsolute), 693, 52);
                // The label is centered within the 40-wide column, while the stack itself fills
                // the column horizontally.
                statusText1Label.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                statusStack.Children.Add(statusText1Label);
                VisualDiagnostics.RegisterSourceInfo(statusText1Label, new Uri("Views/Live/LiveInventoryPage.xaml" + ";assembly=" + "MELNOVIK.App", UriKind.RelativeOrAbsolute), 691, 46);
                // A top margin of 2 separates the visualizer from the first status text. Its Outs
                // value comes from BaseballOuts on the row's context.
                outsVisualizer.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                outsVisualizer.SetValue(View.MarginProperty, new Thickness(0.0, 2.0, 0.0, 0.0));
                outsBinding.Path = "BaseballOuts";
                BindingBase bindingBase13 = ((IMarkupExtension<BindingBase>)outsBinding).ProvideValue((IServiceProvider)null);
                outsVisualizer.SetBinding(MELNOVIK.Controls.BaseballOutsVisualizer.OutsProperty, bindingBase13);
                // The visualizer's color follows the dynamic ColorForeground key through its own
                // ColorProperty, which is the target property named in the provider below.
                outsColor.Key = "ColorForeground";
                DynamicResourceExtension dynamicResourceExtension3 = outsColor;
                XamlServiceProvider xamlServiceProvider6 = new XamlServiceProvider();
                XamlServiceProvider serviceProvider6 = xamlServiceProvider6;
                Type serviceType11 = typeof(IProvideValueTarget);
                int num6 = parentValues.Length;
                object[] array6 = new object[num6 + 4];
                Array.Copy(parentValues, 0, array6, 4, num6);
                array6[0] = outsVisualizer;
                array6[1] = statusStack;
                array6[2] = gameGrid;
                array6[3] = rootGrid;
                object simpleValueTargetProvider6 = new Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(array6, MELNOVIK.Controls.BaseballOutsVisualizer.ColorProperty, namescope);
                parentTargetType = simpleValueTargetProvider6;
                serviceProvider6.Add(serviceType11, (IProvideValueTarget)simpleValueTargetProvider6);
                xamlServiceProvider6.Add(typeof(IReferenceProvider), (IReferenceProvider)parentTargetType);
                Type serviceType12 = typeof(IXamlTypeResolver);
                XmlNamespaceResolver xmlNamespaceResolver6 = new XmlNamespaceResolver();
                xmlNamespaceResolver6.Add("views", "clr-namespace:MELNOVIK.Views");
                xmlNamespaceResolver6.Add("", "http://xamarin.com/schemas/2014/forms");
                xmlNamespaceResolver6.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                xmlNamespaceResolver6.Add("d", "http://schemas.microsoft.com/expression/blend/2008");
                xmlNamespaceResolver6.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                xmlNamespaceResolver6.Add("controls", "clr-namespace:MELNOVIK.Controls");
                xmlNamespaceResolver6.Add("conv", "clr-namespace:MELNOVIK.Converters");
                xmlNamespaceResolver6.Add("model", "clr-namespace:SL.Model;assembly=SL.Model.Core");
                xmlNamespaceResolver6.Add("vmLive", "clr-namespace:MELNOVIK.ViewModels.Live;assembly=MELNOVIK.VM");
                xmlNamespaceResolver6.Add("local", "clr-namespace:MELNOVIK.Views.Live");
                xamlServiceProvider6.Add(serviceType12, new XamlTypeResolver(xmlNamespaceResolver6, typeof(GameRowTemplate).GetTypeInfo().Assembly));
                xamlServiceProvider6.Add(typeof(IXmlLineInfoProvider), new XmlLineInfoProvider(new XmlLineInfo(697, 78)));
                DynamicResource dynamicResource3 = ((IMarkupExtension<DynamicResource>)dynamicResourceExtension3).ProvideValue(xamlServiceProvider6);
                outsVisualizer.SetDynamicResource(MELNOVIK.Controls.BaseballOutsVisualizer.ColorProperty, dynamicResource3.Key);
                statusStack.Children.Add(outsVisualizer);
                VisualDiagnostics.RegisterSourceInfo(outsVisualizer, new Uri("Views/Live/LiveInventoryPage.xaml" + ";assembly=" + "MELNOVIK.App", UriKind.RelativeOrAbsolute), 695, 46);
                // The second status text repeats the first one's pattern: its text comes from
                // StatusText2, and its visibility comes from the same path through the
                // IsNotNullOrEmpty converter.
                statusText2Binding.Path = "StatusText2";
                BindingBase bindingBase14 = ((IMarkupExtension<BindingBase>)statusText2Binding).ProvideValue((IServiceProvider)null);
                statusText2Label.SetBinding(Label.TextProperty, bindingBase14);
                statusText2Converter.Key = "IsNotNullOrEmpty";
                StaticResourceExtension staticResourceExtension4 = statusText2Converter;
                XamlServiceProvider xamlServiceProvider7 = new XamlServiceProvider();
                XamlServiceProvider serviceProvider7 = xamlServiceProvider7;
                Type serviceType13 = typeof(IProvideValueTarget);
                int num7 = parentValues.Length;
                // Five local entries again, with the second label's visibility binding extension
                // first.
                object[] array7 = new object[num7 + 5];
                Array.Copy(parentValues, 0, array7, 5, num7);
                array7[0] = statusText2VisibleBinding;
                array7[1] = statusText2Label;
                array7[2] = statusStack;
                array7[3] = gameGrid;
                array7[4] = rootGrid;
                object simpleValueTargetProvider7 = new Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(array7, typeof(BindingExtension).GetRuntimeProperty("Converter"), namescope);
                parentTargetType = simpleValueTargetProvider7;
                serviceProvider7.Add(serviceType13, (IProvideValueTarget)simpleValueTargetProvider7);
                xamlServiceProvider7.Add(typeof(IReferenceProvider), (IReferenceProvider)parentTargetType);
                Type serviceType14 = typeof(IXamlTypeResolver);
                XmlNamespaceResolver xmlNamespaceResolver7 = new XmlNamespaceResolver();
                xmlNamespaceResolver7.Add("views", "clr-namespace:MELNOVIK.Views");
                xmlNamespaceResolver7.Add("", "http://xamarin.com/schemas/2014/forms");
                xmlNamespaceResolver7.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                xmlNamespaceResolver7.Add("d", "http://schemas.microsoft.com/expression/blend/2008");
                xmlNamespaceResolver7.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                xmlNamespaceResolver7.Add("controls", "clr-namespace:MELNOVIK.Controls");
                xmlNamespaceResolver7.Add("conv", "clr-namespace:MELNOVIK.Converters");
                xmlNamespaceResolver7.Add("model", "clr-namespace:SL.Model;assembly=SL.Model.Core");
                xmlNamespaceResolver7.Add("vmLive", "clr-namespace:MELNOVIK.ViewModels.Live;assembly=MELNOVIK.VM");
                xmlNamespaceResolver7.Add("local", "clr-namespace:MELNOVIK.Views.Live");
                xamlServiceProvider7.Add(serviceType14, new XamlTypeResolver(xmlNamespaceResolver7, typeof(GameRowTemplate).GetTypeInfo().Assembly));
                xamlServiceProvider7.Add(typeof(IXmlLineInfoProvider), new XmlLineInfoProvider(new XmlLineInfo(699, 52)));
                // As with the first text, the converter has to be on the extension before
                // ProvideValue produces the visibility binding.
                object statusText2ConverterValue = statusText2VisibleBinding.Converter = (IValueConverter)((IMarkupExtension)staticResourceExtension4).ProvideValue(xamlServiceProvider7);
                VisualDiagnostics.RegisterSourceInfo(statusText2ConverterValue, new Uri("Views/Live/LiveInventoryPage.xaml" + ";assembly=" + "MELNOVIK.App", UriKind.RelativeOrAbsolute), 699, 52);
                statusText2VisibleBinding.Path = "StatusText2";
                BindingBase bindingBase15 = ((IMarkupExtension<BindingBase>)statusText2VisibleBinding).ProvideValue((IServiceProvider)null);
                statusText2Label.SetBinding(VisualElement.IsVisibleProperty, bindingBase15);
                // This is the third FontSizeMicro lookup, so all three small texts in a row share
                // the size that was resolved at build time.
                statusText2FontSize.Key = "FontSizeMicro";
                StaticResourceExtension staticResourceExtension5 = statusText2FontSize;
                XamlServiceProvider xamlServiceProvider8 = new XamlServiceProvider();
                XamlServiceProvider serviceProvider8 = xamlServiceProvider8;
                Type serviceType15 = typeof(IProvideValueTarget);
                int num8 = parentValues.Length;
                object[] array8 = new object[num8 + 4];
                Array.Copy(parentValues, 0, array8, 4, num8);
                array8[0] = statusText2Label;
                array8[1] = statusStack;
                array8[2] = gameGrid;
                array8[3] = rootGrid;
                object simpleValueTargetProvider8 = new Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(array8, Label.FontSizeProperty, namescope);
                parentTargetType = simpleValueTargetProvider8;
                serviceProvider8.Add(serviceType15, (IProvideValueTarget)simpleValueTargetProvider8);
                xamlServiceProvider8.Add(typeof(IReferenceProvider), (IReferenceProvider)parentTargetType);
                Type serviceType16 = typeof(IXamlTypeResolver);
                XmlNamespaceResolver xmlNamespaceResolver8 = new XmlNamespaceResolver();
                xmlNamespaceResolver8.Add("views", "clr-namespace:MELNOVIK.Views");
                xmlNamespaceResolver8.Add("", "http://xamarin.com/schemas/2014/forms");
                xmlNamespaceResolver8.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                xmlNamespaceResolver8.Add("d", "http://schemas.microsoft.com/expression/blend/2008");
                xmlNamespaceResolver8.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                xmlNamespaceResolver8.Add("controls", "clr-namespace:MELNOVIK.Controls");
                xmlNamespaceResolver8.Add("conv", "clr-namespace:MELNOVIK.Converters");
                xmlNamespaceResolver8.Add("model", "clr-namespace:SL.Model;assembly=SL.Model.Core");
                xmlNamespaceResolver8.Add("vmLive", "clr-namespace:MELNOVIK.ViewModels.Live;assembly=MELNOVIK.VM");
                xmlNamespaceResolver8.Add("local", "clr-namespace:MELNOVIK.Views.Live");
                xamlServiceProvider8.Add(serviceType16, new XamlTypeResolver(xmlNamespaceResolver8, typeof(GameRowTemplate).GetTypeInfo().Assembly));
                xamlServiceProvider8.Add(typeof(IXmlLineInfoProvider), new XmlLineInfoProvider(new XmlLineInfo(700, 52)));
                object statusText2FontSizeValue = statusText2Label.FontSize = (double)((IMarkupExtension)staticResourceExtension5).ProvideValue(xamlServiceProvider8);
                VisualDiagnostics.RegisterSourceInfo(statusText2FontSizeValue, new Uri("Views/Live/LiveInventoryPage.xaml" + ";assembly=" + "MELNOVIK.App", UriKind.RelativeOrAbsolute), 700, 52);
                statusText2Label.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                statusStack.Children.Add(statusText2Label);
                VisualDiagnostics.RegisterSourceInfo(statusText2Label, new Uri("Views/Live/LiveInventoryPage.xaml" + ";assembly=" + "MELNOVIK.App", UriKind.RelativeOrAbsolute), 698, 46);
                // The stack joins the game grid only after all three children have been added. It
                // is placed in column 2 and spans both rows.
                gameGrid.Children.Add(statusStack);
                VisualDiagnostics.RegisterSourceInfo(statusStack, new Uri("Views/Live/LiveInventoryPage.xaml" + ";assembly=" + "MELNOVIK.App", UriKind.RelativeOrAbsolute), 689, 42);
                // A 1-wide line at the right edge of the status column divides the game grid from
                // the prop view. Unlike the score separator, it has no visibility binding here.
                statusSeparator.SetValue(Grid.RowProperty, 0);
                statusSeparator.SetValue(Grid.ColumnProperty, 2);
                statusSeparator.SetValue(Grid.RowSpanProperty, 2);
                statusSeparator.SetValue(VisualElement.WidthRequestProperty, 1.0);
                statusSeparator.SetValue(View.VerticalOptionsProperty, LayoutOptions.Fill);
                statusSeparator.SetValue(View.HorizontalOptionsProperty, LayoutOptions.End);
                // Its BackgroundColor follows ColorSeparator dynamically, like the other two
                // separators.
                statusSeparatorColor.Key = "ColorSeparator";
                DynamicResourceExtension dynamicResourceExtension4 = statusSeparatorColor;
                XamlServiceProvider xamlServiceProvider9 = new XamlServiceProvider();
                XamlServiceProvider serviceProvider9 = xamlServiceProvider9;
                Type serviceType17 = typeof(IProvideValueTarget);
                int num9 = parentValues.Length;
                // Three local entries: the separator, the game grid and the root grid.
                object[] array9 = new object[num9 + 3];
                Array.Copy(parentValues, 0, array9, 3, num9);
                array9[0] = statusSeparator;
                array9[1] = gameGrid;
                array9[2] = rootGrid;
                object simpleValueTargetProvider9 = new Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(array9, VisualElement.BackgroundColorProperty, namescope);
                parentTargetType = simpleValueTargetProvider9;
                serviceProvider9.Add(serviceType17, (IProvideValueTarget)simpleValueTargetProvider9);
                xamlServiceProvider9.Add(typeof(IReferenceProvider), (IReferenceProvider)parentTargetType);
                Type serviceType18 = typeof(IXamlTypeResolver);
                XmlNamespaceResolver xmlNamespaceResolver9 = new XmlNamespaceResolver();
                xmlNamespaceResolver9.Add("views", "clr-namespace:MELNOVIK.Views");
                xmlNamespaceResolver9.Add("", "http://xamarin.com/schemas/2014/forms");
                xmlNamespaceResolver9.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                xmlNamespaceResolver9.Add("d", "http://schemas.microsoft.com/expression/blend/2008");
                xmlNamespaceResolver9.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                xmlNamespaceResolver9.Add("controls", "clr-namespace:MELNOVIK.Controls");
                xmlNamespaceResolver9.Add("conv", "clr-namespace:MELNOVIK.Converters");
                xmlNamespaceResolver9.Add("model", "clr-namespace:SL.Model;assembly=SL.Model.Core");
                xmlNamespaceResolver9.Add("vmLive", "clr-namespace:MELNOVIK.ViewModels.Live;assembly=MELNOVIK.VM");
                xmlNamespaceResolver9.Add("local", "clr-namespace:MELNOVIK.Views.Live");
                xamlServiceProvider9.Add(serviceType18, new XamlTypeResolver(xmlNamespaceResolver9, typeof(GameRowTemplate).GetTypeInfo().Assembly));
                xamlServiceProvider9.Add(typeof(IXmlLineInfoProvider), new XmlLineInfoProvider(new XmlLineInfo(705, 160)));
                DynamicResource dynamicResource4 = ((IMarkupExtension<DynamicResource>)dynamicResourceExtension4).ProvideValue(xamlServiceProvider9);
                statusSeparator.SetDynamicResource(VisualElement.BackgroundColorProperty, dynamicResource4.Key);
                gameGrid.Children.Add(statusSeparator);
                VisualDiagnostics.RegisterSourceInfo(statusSeparator, new Uri("Views/Live/LiveInventoryPage.xaml" + ";assembly=" + "MELNOVIK.App", UriKind.RelativeOrAbsolute), 705, 42);
                // The game grid is added to the root after all of its children are in place.
                rootGrid.Children.Add(gameGrid);
                VisualDiagnostics.RegisterSourceInfo(gameGrid, new Uri("Views/Live/LiveInventoryPage.xaml" + ";assembly=" + "MELNOVIK.App", UriKind.RelativeOrAbsolute), 649, 38);
                // The prop view goes in row 1, column 1, the right half beside the game grid. It
                // takes no part of the separator row.
                propView.SetValue(Grid.RowProperty, 1);
                propView.SetValue(Grid.ColumnProperty, 1);
                // PrincipalProp is bound twice: once as the view's Prop and once, through a
                // converter, as its ControlTemplate. A change in the prop can therefore swap the
                // template as well as the data.
                propBinding.Path = "PrincipalProp";
                BindingBase bindingBase16 = ((IMarkupExtension<BindingBase>)propBinding).ProvideValue((IServiceProvider)null);
                propView.SetBinding(PropView.PropProperty, bindingBase16);
                // PropToControlTemplateConverter is a static resource resolved once here. The
                // converter it returns runs on every later change of PrincipalProp.
                propTemplateConverter.Key = "PropToControlTemplateConverter";
                StaticResourceExtension staticResourceExtension6 = propTemplateConverter;
                XamlServiceProvider xamlServiceProvider10 = new XamlServiceProvider();
                XamlServiceProvider serviceProvider10 = xamlServiceProvider10;
                Type serviceType19 = typeof(IProvideValueTarget);
                int num10 = parentValues.Length;
                // There are three local entries: the binding extension, the prop view and the root
                // grid. The game grid is absent because the prop view is a direct child of the
                // root.
                object[] array10 = new object[num10 + 3];
                Array.Copy(parentValues, 0, array10, 3, num10);
                array10[0] = propTemplateBinding;
                array10[1] = propView;
                array10[2] = rootGrid;
                object simpleValueTargetProvider10 = new Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(array10, typeof(BindingExtension).GetRuntimeProperty("Converter"), namescope);
                parentTargetType = simpleValueTargetProvider10;
                serviceProvider10.Add(serviceType19, (IProvideValueTarget)simpleValueTargetProvider10);
                xamlServiceProvider10.Add(typeof(IReferenceProvider), (IReferenceProvider)parentTargetType);
                Type serviceType20 = typeof(IXamlTypeResolver);
                XmlNamespaceResolver xmlNamespaceResolver10 = new XmlNamespaceResolver();
                xmlNamespaceResolver10.Add("views", "clr-namespace:MELNOVIK.Views");
                xmlNamespaceResolver10.Add("", "http://xamarin.com/schemas/2014/forms");
                xmlNamespaceResolver10.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                xmlNamespaceResolver10.Add("d", "http://schemas.microsoft.com/expression/blend/2008");
                xmlNamespaceResolver10.Add("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
                xmlNamespaceResolver10.Add("controls", "clr-namespace:MELNOVIK.Controls");
                xmlNamespaceResolver10.Add("conv", "clr-namespace:MELNOVIK.Converters");
                xmlNamespaceResolver10.Add("model", "clr-namespace:SL.Model;assembly=SL.Model.Core");
                xmlNamespaceResolver10.Add("vmLive", "clr-namespace:MELNOVIK.ViewModels.Live;assembly=MELNOVIK.VM");
                xmlNamespaceResolver10.Add("local", "clr-namespace:MELNOVIK.Views.Live");
                xamlServiceProvider10.Add(serviceType20, new XamlTypeResolver(xmlNamespaceResolver10, typeof(GameRowTemplate).GetTypeInfo().Assembly));
                xamlServiceProvider10.Add(typeof(IXmlLineInfoProvider), new XmlLineInfoProvider(new XmlLineInfo(710, 113)));
                // The converter is set before Path and ProvideValue, so the binding produced below
                // carries it. A resource that is not an IValueConverter fails the cast here.
                object propTemplateConverterValue = propTemplateBinding.Converter = (IValueConverter)((IMarkupExtension)staticResourceExtension6).ProvideValue(xamlServiceProvider10);
                VisualDiagnostics.RegisterSourceInfo(propTemplateConverterValue, new Uri("Views/Live/LiveInventoryPage.xaml" + ";assembly=" + "MELNOVIK.App", UriKind.RelativeOrAbsolute), 710, 113);
                propTemplateBinding.Path = "PrincipalProp";
                BindingBase bindingBase17 = ((IMarkupExtension<BindingBase>)propTemplateBinding).ProvideValue((IServiceProvider)null);
                // Because the binding targets TemplatedView.ControlTemplateProperty, the prop view
                // uses whatever template the converter returns for the current prop.
                propView.SetBinding(TemplatedView.ControlTemplateProperty, bindingBase17);
                rootGrid.Children.Add(propView);
                VisualDiagnostics.RegisterSourceInfo(propView, new Uri("Views/Live/LiveInventoryPage.xaml" + ";assembly=" + "MELNOVIK.App", UriKind.RelativeOrAbsolute), 710, 38);
                // The root grid is returned as object, with every child added and every binding
                // attached. No BindingContext is set here, so the bindings resolve once the row's
                // context is supplied.
                return rootGrid;
            }
        }
    }
}
