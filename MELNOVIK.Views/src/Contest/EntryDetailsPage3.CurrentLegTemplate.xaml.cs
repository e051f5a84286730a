/*
 * Builds the visual tree for one data item: a two-column grid. Its left column stacks a leg title,
 * a submitted-picks count, a help line, a "Make Picks" button and a validation message, and its
 * right column holds a chevron icon. Each element except the button gets its own tap recognizer,
 * so tapping almost anywhere runs the ViewPicksCommand of the element named "entryDetailsPage",
 * with the item as parameter. Text and visibility bind to the item's binding context. Sizes,
 * icons, converters and fixed text are read once from resources searched through parentValues and
 * then the application, and a missing key aborts the build with KeyNotFoundException.
 */
namespace MELNOVIK.Views.Contest {
    
    
    public partial class EntryDetailsPage3 : global::Microsoft.Maui.Controls.ContentPage, global::MELNOVIK.ViewModels.IPageLifetime {
        private sealed partial class fj {
            /// <summary>
            /// Each call creates a new NameScope and new elements, so every realised item gets an
            /// independent tree; the grid is returned as object.
            /// </summary>
            internal object LoadDataTemplate() {
                global::Microsoft.Maui.Controls.Internals.NameScope nameScope = new global::Microsoft.Maui.Controls.Internals.NameScope();
                global::Microsoft.Maui.Controls.Grid grid = new global::Microsoft.Maui.Controls.Grid();
                // The scope is attached before any tap is wired because FindReference searches it
                // first; nothing here registers a name in it, so the lookup for "entryDetailsPage"
                // falls through to the outer scopes.
                global::Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(grid, nameScope);
                // The grid also gets a tap so taps landing in gaps between children still open the
                // picks view.
                AddViewPicksTap(grid, nameScope);
                // The star column takes whatever width the icon column leaves over, so the text
                // wraps instead of pushing the icon off screen.
                grid.ColumnDefinitions.Add(new global::Microsoft.Maui.Controls.ColumnDefinition() {
                    Width = global::Microsoft.Maui.GridLength.Star,
                });
                // Auto width fits the icon: 16 requested plus margins 4 and 8 gives 28 units.
                grid.ColumnDefinitions.Add(new global::Microsoft.Maui.Controls.ColumnDefinition() {
                    Width = global::Microsoft.Maui.GridLength.Auto,
                });
                // A single Auto row; both children stay in row 0, and the stack layout stays in
                // column 0 by default.
                grid.RowDefinitions.Add(new global::Microsoft.Maui.Controls.RowDefinition() {
                    Height = global::Microsoft.Maui.GridLength.Auto,
                });

                global::Microsoft.Maui.Controls.VerticalStackLayout vslPickMessage = new global::Microsoft.Maui.Controls.VerticalStackLayout();
                vslPickMessage.SetValue(global::Microsoft.Maui.Controls.StackBase.SpacingProperty, 5.0);
                // Thickness order is left, top, right, bottom, so the text is inset 12 on the left
                // and 8 elsewhere.
                vslPickMessage.SetValue(global::Microsoft.Maui.Controls.Layout.PaddingProperty, new global::Microsoft.Maui.Thickness(12, 8, 8, 8));
                AddViewPicksTap(vslPickMessage, nameScope);

                global::Microsoft.Maui.Controls.Label lblLegTitle = new global::Microsoft.Maui.Controls.Label();
                // The unboxing cast requires the resource to hold a double; any other value throws
                // InvalidCastException while the template is built.
                lblLegTitle.FontSize = (double)FindResource("FontSizeMedium");
                AddViewPicksTap(lblLegTitle, nameScope);
                global::Microsoft.Maui.Controls.FormattedString lblLegTitle_FormattedString = new global::Microsoft.Maui.Controls.FormattedString();
                global::Microsoft.Maui.Controls.Span lblLegTitle_FormattedString_span1 = new global::Microsoft.Maui.Controls.Span();
                // With Leg.Leg = 3 the format yields "Leg 3", and the four spans together read
                // "Leg 3 - <LegDesc> (Current)".
                lblLegTitle_FormattedString_span1.SetBinding(global::Microsoft.Maui.Controls.Span.TextProperty, new global::Microsoft.Maui.Controls.Binding("Leg.Leg", stringFormat: "Leg {0}"));
                lblLegTitle_FormattedString.Spans.Add(lblLegTitle_FormattedString_span1);
                global::Microsoft.Maui.Controls.Span lblLegTitle_FormattedString_span2 = new global::Microsoft.Maui.Controls.Span();
                lblLegTitle_FormattedString_span2.SetValue(global::Microsoft.Maui.Controls.Span.TextProperty, " - ");
                lblLegTitle_FormattedString.Spans.Add(lblLegTitle_FormattedString_span2);
                global::Microsoft.Maui.Controls.Span lblLegTitle_FormattedString_span3 = new global::Microsoft.Maui.Controls.Span();
                lblLegTitle_FormattedString_span3.SetBinding(global::Microsoft.Maui.Controls.Span.TextProperty, new global::Microsoft.Maui.Controls.Binding("Leg.LegDesc"));
                lblLegTitle_FormattedString.Spans.Add(lblLegTitle_FormattedString_span3);
                global::Microsoft.Maui.Controls.Span lblLegTitle_FormattedString_span4 = new global::Microsoft.Maui.Controls.Span();
                lblLegTitle_FormattedString_span4.SetValue(global::Microsoft.Maui.Controls.Span.TextProperty, " (Current)");
                lblLegTitle_FormattedString.Spans.Add(lblLegTitle_FormattedString_span4);
                lblLegTitle.SetValue(global::Microsoft.Maui.Controls.Label.FormattedTextProperty, lblLegTitle_FormattedString);
                vslPickMessage.Children.Add(lblLegTitle);

                global::Microsoft.Maui.Controls.Label lblPicksSubmitted = new global::Microsoft.Maui.Controls.Label();
                ((global::Microsoft.Maui.Controls.Internals.IDynamicResourceHandler)lblPicksSubmitted).SetDynamicResource(global::Microsoft.Maui.Controls.Label.TextColorProperty, "ColorForegroundSecondary");
                // Text color is a dynamic resource and follows later changes to
                // ColorForegroundSecondary, whereas the font size is copied once.
                lblPicksSubmitted.FontSize = (double)FindResource("FontSizeSmall");
                AddViewPicksTap(lblPicksSubmitted, nameScope);
                global::Microsoft.Maui.Controls.FormattedString lblPicksSubmitted_FormattedString = new global::Microsoft.Maui.Controls.FormattedString();
                global::Microsoft.Maui.Controls.Span lblPicksSubmitted_FormattedString_span1 = new global::Microsoft.Maui.Controls.Span();
                // With PicksSubmitted = 2 and PicksRequired = 5 the label reads "2 of 5 picks
                // submitted".
                lblPicksSubmitted_FormattedString_span1.SetBinding(global::Microsoft.Maui.Controls.Span.TextProperty, new global::Microsoft.Maui.Controls.Binding("PicksSubmitted"));
                lblPicksSubmitted_FormattedString.Spans.Add(lblPicksSubmitted_FormattedString_span1);
                global::Microsoft.Maui.Controls.Span lblPicksSubmitted_FormattedString_span2 = new global::Microsoft.Maui.Controls.Span();
                lblPicksSubmitted_FormattedString_span2.SetValue(global::Microsoft.Maui.Controls.Span.TextProperty, " of ");
                lblPicksSubmitted_FormattedString.Spans.Add(lblPicksSubmitted_FormattedString_span2);
                global::Microsoft.Maui.Controls.Span lblPicksSubmitted_FormattedString_span3 = new global::Microsoft.Maui.Controls.Span();
                lblPicksSubmitted_FormattedString_span3.SetBinding(global::Microsoft.Maui.Controls.Span.TextProperty, new global::Microsoft.Maui.Controls.Binding("PicksRequired"));
                lblPicksSubmitted_FormattedString.Spans.Add(lblPicksSubmitted_FormattedString_span3);
                global::Microsoft.Maui.Controls.Span lblPicksSubmitted_FormattedString_span4 = new global::Microsoft.Maui.Controls.Span();
                lblPicksSubmitted_FormattedString_span4.SetValue(global::Microsoft.Maui.Controls.Span.TextProperty, " picks submitted");
                lblPicksSubmitted_FormattedString.Spans.Add(lblPicksSubmitted_FormattedString_span4);
                lblPicksSubmitted.SetValue(global::Microsoft.Maui.Controls.Label.FormattedTextProperty, lblPicksSubmitted_FormattedString);
                vslPickMessage.Children.Add(lblPicksSubmitted);

                global::Microsoft.Maui.Controls.Label lblPicksHelp = new global::Microsoft.Maui.Controls.Label();
                // Shares the CanSubmitPicks binding with the button, so the help line and the
                // button appear and disappear together.
                lblPicksHelp.SetBinding(global::Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, new global::Microsoft.Maui.Controls.Binding("CanSubmitPicks"));
                // Path "." hands the whole binding context to the converter, letting it build the
                // text from several properties of the item.
                lblPicksHelp.SetBinding(global::Microsoft.Maui.Controls.Label.TextProperty, new global::Microsoft.Maui.Controls.Binding(".", converter: (global::Microsoft.Maui.Controls.IValueConverter)FindResource("ContestLegStatusConverter")));
                ((global::Microsoft.Maui.Controls.Internals.IDynamicResourceHandler)lblPicksHelp).SetDynamicResource(global::Microsoft.Maui.Controls.Label.TextColorProperty, "ColorForegroundSecondary");
                lblPicksHelp.FontSize = (double)FindResource("FontSizeSmall");
                AddViewPicksTap(lblPicksHelp, nameScope);
                vslPickMessage.Children.Add(lblPicksHelp);

                // The button gets no tap recognizer; its own Command handles the press, bound to
                // MakePicksCommand on the item rather than on the page.
                global::Microsoft.Maui.Controls.Button btnMakePicks = new global::Microsoft.Maui.Controls.Button();
                btnMakePicks.SetValue(global::Microsoft.Maui.Controls.Button.TextProperty, "Make Picks");
                btnMakePicks.SetBinding(global::Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, new global::Microsoft.Maui.Controls.Binding("CanSubmitPicks"));
                btnMakePicks.SetBinding(global::Microsoft.Maui.Controls.Button.CommandProperty, new global::Microsoft.Maui.Controls.Binding("MakePicksCommand"));
                vslPickMessage.Children.Add(btnMakePicks);

                global::Microsoft.Maui.Controls.Label lblPicksValidationMessage = new global::Microsoft.Maui.Controls.Label();
                // Visibility comes from a converter over the whole item, while the message text is
                // a fixed resource string that does not change with the data.
                lblPicksValidationMessage.SetBinding(global::Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, new global::Microsoft.Maui.Controls.Binding(".", converter: (global::Microsoft.Maui.Controls.IValueConverter)FindResource("EposPicksRequiredConverter")));
                lblPicksValidationMessage.Text = (string)FindResource("ContestEntryDetailsPage.EposPicksOnly");
                AddViewPicksTap(lblPicksValidationMessage, nameScope);
                vslPickMessage.Children.Add(lblPicksValidationMessage);

                grid.Children.Add(vslPickMessage);

                global::MELNOVIK.Controls.PathImage iconTeamCalcDetails = new global::MELNOVIK.Controls.PathImage();
                // Column 1 places the chevron in the Auto column to the right of the text.
                global::Microsoft.Maui.Controls.Grid.SetColumn(iconTeamCalcDetails, 1);
                iconTeamCalcDetails.Path = (string)FindResource("IconPathChevronRight");
                ((global::Microsoft.Maui.Controls.Internals.IDynamicResourceHandler)iconTeamCalcDetails).SetDynamicResource(global::MELNOVIK.Controls.PathImage.FillColorProperty, "ColorForeground");
                // Shown only when HasPicks is true.
                iconTeamCalcDetails.SetBinding(global::Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, new global::Microsoft.Maui.Controls.Binding("HasPicks"));
                iconTeamCalcDetails.HeightRequest = 16;
                iconTeamCalcDetails.WidthRequest = 16;
                iconTeamCalcDetails.Margin = new global::Microsoft.Maui.Thickness(4, 4, 8, 4);
                iconTeamCalcDetails.VerticalOptions = global::Microsoft.Maui.Controls.LayoutOptions.Center;
                AddViewPicksTap(iconTeamCalcDetails, nameScope);
                grid.Children.Add(iconTeamCalcDetails);

                return grid;
            }

            /// <summary>
            /// Called for seven views; each call resolves the page reference again, so a missing
            /// "entryDetailsPage" throws at the first call and no tree is returned.
            /// </summary>
            private void AddViewPicksTap(global::Microsoft.Maui.Controls.View view, global::Microsoft.Maui.Controls.Internals.INameScope nameScope) {
                global::Microsoft.Maui.Controls.TapGestureRecognizer tapGestureRecognizer = new global::Microsoft.Maui.Controls.TapGestureRecognizer();
                // The source is the named element, not the item, so the command is read from that
                // element's BindingContext while the template's own context stays the item.
                tapGestureRecognizer.SetBinding(global::Microsoft.Maui.Controls.TapGestureRecognizer.CommandProperty, new global::Microsoft.Maui.Controls.Binding("BindingContext.ViewPicksCommand", source: FindReference(nameScope, "entryDetailsPage")));
                // Path "." passes the tapped item's binding context as the command parameter,
                // which tells the page which entry was tapped.
                tapGestureRecognizer.SetBinding(global::Microsoft.Maui.Controls.TapGestureRecognizer.CommandParameterProperty, new global::Microsoft.Maui.Controls.Binding("."));
                view.GestureRecognizers.Add(tapGestureRecognizer);
            }

            private object FindReference(global::Microsoft.Maui.Controls.Internals.INameScope templateScope, string name) {
                // Scopes are tried innermost first: the template's own, then _scope14, _scope9 and
                // _scope0; null scopes are skipped through ?. and the first non-null match wins.
                foreach (global::Microsoft.Maui.Controls.Internals.INameScope scope in new global::Microsoft.Maui.Controls.Internals.INameScope[] { templateScope, _scope14, _scope9, _scope0 }) {
                    object value = scope?.FindByName(name);
                    if (value != null) {
                        return value;
                    }
                }
                // Reached only when no scope knows the name.
                throw new global::System.Collections.Generic.KeyNotFoundException("Can not find the object referenced by " + name);
            }

            /// <summary>
            /// Emulates a static resource lookup: the value is read once at build time, unlike the
            /// SetDynamicResource calls that track changes.
            /// </summary>
            private object FindResource(string key) {
                // Each entry of parentValues is checked in order; a VisualElement contributes its
                // Resources, a ResourceDictionary is searched directly, and any other type is
                // skipped.
                foreach (object parent in parentValues) {
                    if (parent is global::Microsoft.Maui.Controls.VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out object elementValue)) {
                        return elementValue;
                    }
                    if (parent is global::Microsoft.Maui.Controls.ResourceDictionary dictionary && dictionary.TryGetValue(key, out object dictionaryValue)) {
                        return dictionaryValue;
                    }
                }
                // Application resources are the last fallback; if Application.Current is null this
                // step is skipped and the lookup fails.
                if (global::Microsoft.Maui.Controls.Application.Current != null && global::Microsoft.Maui.Controls.Application.Current.Resources.TryGetValue(key, out object applicationValue)) {
                    return applicationValue;
                }
                // Thrown while the template is built, so one missing key stops the whole item from
                // rendering.
                throw new global::System.Collections.Generic.KeyNotFoundException("StaticResource not found for key " + key);
            }
        }
    }
}
