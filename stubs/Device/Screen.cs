// What the phone shows, as text: the page on top (after following flyout, navigation and tabbed pages to the page
// in view, the topmost modal page over the main page) or the dialog on top, read from the Xamarin.Forms visual tree.
// Labels are printed as they read; every element one can act on gets a number: buttons, entries, editors, search
// bars, pickers, date and time pickers, switches, check boxes, radio buttons, sliders, steppers, list rows and
// collection items (with the labels inside them), elements with a tap gesture, toolbar (menu) items, tabs and the
// flyout menu, and the items and buttons of a dialog.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using ADialog = Android.App.Dialog;
using AAlertDialog = Android.App.AlertDialog;

namespace DeviceStandIn
{
    /// <summary>An element on screen that takes a command.</summary>
    public sealed class Target
    {
        public string Label { get; set; }
        public Func<bool> IsEnabled { get; set; } = () => true;
        public Action Tap { get; set; }
        public Action<string> Type { get; set; }
        public Action<string> Pick { get; set; }
    }

    public sealed partial class Screen
    {
        Screen(string text, IReadOnlyList<Target> targets)
        {
            Text = text;
            Targets = targets;
        }

        public string Text { get; }

        /// <summary>The numbered elements; number N is Targets[N - 1].</summary>
        public IReadOnlyList<Target> Targets { get; }

        sealed class Node
        {
            public string Text;
            public Target Target;
            public List<Node> Children = new List<Node>();
        }

        static readonly ConditionalWeakTable<Element, Dictionary<object, View>> itemViews = new ConditionalWeakTable<Element, Dictionary<object, View>>();
        static readonly FieldInfo isFocusedKey = typeof(VisualElement).GetField("IsFocusedPropertyKey", BindingFlags.NonPublic | BindingFlags.Static);
        static readonly MethodInfo cellOnTapped = typeof(Cell).GetMethod("OnTapped", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>Reads the screen of the activity's Xamarin.Forms platform.</summary>
        public static Screen Read(Platform platform)
        {
            var nodes = new List<Node>();
            string title;
            var dialog = ADialog.Showing.LastOrDefault();
            if (dialog != null) {
                title = DialogNodes(dialog, nodes);
                if (platform?.TopPage != null)
                    title += " over " + PageNodes(platform.TopPage, platform.ModalStack.Count > 0, new List<Node>());
            } else if (platform?.TopPage == null) {
                title = "(nothing on screen)";
            } else {
                title = PageNodes(platform.TopPage, platform.ModalStack.Count > 0, nodes);
            }
            if (platform != null && platform.IsBusy)
                nodes.Insert(0, new Node { Text = "(busy)" });

            var targets = new List<Target>();
            var sb = new StringBuilder();
            sb.Append("=== ").Append(title).Append(" ===\n");
            Format(nodes, 1, targets, sb);
            return new Screen(sb.ToString(), targets);
        }

        // ---- formatting

        static void Format(List<Node> nodes, int depth, List<Target> targets, StringBuilder sb)
        {
            foreach (var n in nodes) {
                if (n.Target == null && n.Children.Count == 0) {
                    Line(sb, depth, n.Text);
                } else if (n.Target == null) {
                    var texts = Texts(n.Children);
                    if (texts.Count > 0 || n.Text != null)
                        Line(sb, depth, "- " + Join(n.Text, texts));
                    FormatTargetsIn(n.Children, depth + 1, targets, sb);
                } else {
                    targets.Add(n.Target);
                    var label = Join(n.Target.Label, Texts(n.Children));
                    if (!n.Target.IsEnabled())
                        label += " (disabled)";
                    Line(sb, depth, "[" + targets.Count + "] " + label);
                    FormatTargetsIn(n.Children, depth + 1, targets, sb);
                }
            }
        }

        static void FormatTargetsIn(List<Node> nodes, int depth, List<Target> targets, StringBuilder sb)
        {
            foreach (var n in nodes) {
                if (n.Target != null)
                    Format(new List<Node> { n }, depth, targets, sb);
                else
                    FormatTargetsIn(n.Children, depth, targets, sb);
            }
        }

        static List<string> Texts(List<Node> nodes)
        {
            var list = new List<string>();
            foreach (var n in nodes) {
                if (n.Target != null)
                    continue;
                if (n.Text != null)
                    list.Add(n.Text);
                list.AddRange(Texts(n.Children));
            }
            return list;
        }

        static string Join(string head, List<string> texts)
        {
            if (texts.Count == 0)
                return head ?? "";
            var body = string.Join(" | ", texts);
            return string.IsNullOrEmpty(head) ? body : head + ": " + body;
        }

        static void Line(StringBuilder sb, int depth, string text) => sb.Append(' ', depth * 2).Append(text).Append('\n');

        static string OneLine(string text)
            => text == null ? null : string.Join(" / ", text.Replace("\r", "").Split('\n').Select(s => s.Trim()).Where(s => s.Length > 0));

        static string Quote(string text) => "\"" + OneLine(text ?? "") + "\"";

        // ---- dialogs

        static string DialogNodes(ADialog dialog, List<Node> nodes)
        {
            if (dialog is AAlertDialog alert) {
                if (!string.IsNullOrEmpty(alert.Message))
                    nodes.Add(new Node { Text = OneLine(alert.Message) });
                if (alert.Input != null) {
                    var input = alert.Input;
                    nodes.Add(Leaf(new Target {
                        Label = "entry " + Quote(input.Hint) + ": " + input.Text,
                        Type = text => input.Text = text,
                    }));
                }
                for (int i = 0; i < alert.Items.Count; i++) {
                    int index = i;
                    nodes.Add(Leaf(new Target { Label = "item " + Quote(alert.Items[i]), Tap = () => alert.ClickItem(index) }));
                }
                foreach (var (which, text) in alert.Buttons) {
                    var w = which;
                    nodes.Add(Leaf(new Target { Label = "button " + Quote(text), Tap = () => alert.ClickButton(w) }));
                }
                return (string.IsNullOrEmpty(alert.Title) ? "" : OneLine(alert.Title) + " ") + "(alert)";
            }
            if (dialog.ContentView is IVisualElementRenderer renderer)
                Visit(renderer.Element, nodes);
            return "(dialog)";
        }

        // ---- pages

        static string PageNodes(Page root, bool modal, List<Node> nodes)
        {
            var chain = new List<Page>();
            var top = new List<Node>();
            Page page = root;
            while (true) {
                chain.Add(page);
                if (page is FlyoutPage flyout) {
                    var f = flyout;
                    top.Add(Leaf(new Target {
                        Label = f.IsPresented ? "menu (open)" : "menu",
                        Tap = () => f.IsPresented = !f.IsPresented,
                    }));
                    var next = f.IsPresented ? f.Flyout : f.Detail;
                    if (next == null)
                        break;
                    page = next;
                } else if (page is NavigationPage nav && nav.CurrentPage != null) {
                    page = nav.CurrentPage;
                } else if (page is MultiPage<Page> multi && multi.CurrentPage != null) {
                    var m = multi;
                    foreach (var child in m.Children) {
                        var c = child;
                        top.Add(Leaf(new Target {
                            Label = "tab " + Quote(TitleOf(c)) + (c == m.CurrentPage ? " *" : ""),
                            Tap = () => m.CurrentPage = c,
                        }));
                    }
                    page = m.CurrentPage;
                } else {
                    break;
                }
            }
            foreach (var p in chain)
                foreach (var item in p.ToolbarItems) {
                    var ti = item;
                    top.Add(Leaf(new Target {
                        Label = "menu item " + Quote(ti.Text ?? NameOf(ti)),
                        IsEnabled = () => ti.IsEnabled,
                        Tap = () => ((IMenuItemController)ti).Activate(),
                    }));
                }
            nodes.AddRange(top);
            // A content page's content, or the root of its control template (which presents the content).
            if (!(page is FlyoutPage || page is NavigationPage || page is MultiPage<Page>))
                foreach (var child in ((IElementController)page).LogicalChildren)
                    Visit(child, nodes);
            return TitleOf(page) + (modal ? " (modal)" : "");
        }

        static string TitleOf(Page page) => string.IsNullOrWhiteSpace(page.Title) ? page.GetType().Name : OneLine(page.Title);

        // ---- views

        static Node Leaf(Target t) => new Node { Target = t };

        static Node TextNode(string text) => new Node { Text = text };

        static void Visit(Element element, List<Node> nodes)
        {
            if (element == null)
                return;
            if (element is VisualElement ve && !ve.IsVisible)
                return;
            var view = element as View;
            switch (element) {
                case Label label: {
                    var text = OneLine(label.FormattedText?.ToString() ?? label.Text);
                    var tap = TapOf(view);
                    if (tap != null)
                        nodes.Add(Leaf(new Target { Label = "link " + Quote(text), IsEnabled = () => label.IsEnabled, Tap = tap }));
                    else if (!string.IsNullOrWhiteSpace(text))
                        nodes.Add(TextNode(text));
                    return;
                }
                case Button button:
                    // The tap raises only Clicked and the Command through SendClicked; a finger on
                    // a device goes through the Android button's touch handling, which also raises
                    // Pressed and Released around the click.
                    nodes.Add(Leaf(new Target {
                        Label = "button " + Quote(string.IsNullOrEmpty(button.Text) ? NameOf(button) : button.Text),
                        IsEnabled = () => button.IsEnabled,
                        Tap = button.SendClicked,
                    }));
                    return;
                case ImageButton imageButton:
                    nodes.Add(Leaf(new Target { Label = "image button " + Quote(NameOf(imageButton)), IsEnabled = () => imageButton.IsEnabled, Tap = imageButton.SendClicked }));
                    return;
                case SearchBar search:
                    nodes.Add(Leaf(new Target {
                        Label = "search " + Quote(search.Placeholder) + ": " + search.Text,
                        IsEnabled = () => search.IsEnabled,
                        Type = text => TypeInto(search, text, search.OnSearchButtonPressed),
                    }));
                    return;
                case Entry entry:
                    nodes.Add(Leaf(new Target {
                        Label = "entry " + Quote(entry.Placeholder) + ": " + Shown(entry.Text, entry.IsPassword),
                        IsEnabled = () => entry.IsEnabled && !entry.IsReadOnly,
                        Type = text => TypeInto(entry, text, entry.SendCompleted),
                    }));
                    return;
                case Editor editor:
                    nodes.Add(Leaf(new Target {
                        Label = "editor " + Quote(editor.Placeholder) + ": " + OneLine(editor.Text),
                        IsEnabled = () => editor.IsEnabled && !editor.IsReadOnly,
                        Type = text => TypeInto(editor, text, editor.SendCompleted),
                    }));
                    return;
                case Picker picker:
                    nodes.Add(Leaf(new Target {
                        Label = "picker " + Quote(picker.Title) + ": " + (picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "")
                            + " [" + string.Join(" | ", picker.Items) + "]",
                        IsEnabled = () => picker.IsEnabled,
                        Pick = item => Set(picker, Picker.SelectedIndexProperty, IndexOf(picker.Items, item)),
                    }));
                    return;
                case DatePicker date:
                    // The date is set directly from the given text, with no date dialog as on a
                    // device, and text that DateTime.Parse cannot read throws instead of being
                    // ignored.
                    nodes.Add(Leaf(new Target {
                        Label = "date: " + date.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                        IsEnabled = () => date.IsEnabled,
                        Pick = text => Set(date, DatePicker.DateProperty, DateTime.Parse(text, CultureInfo.InvariantCulture).Date),
                    }));
                    return;
                case TimePicker time:
                    nodes.Add(Leaf(new Target {
                        Label = "time: " + time.Time.ToString(@"hh\:mm", CultureInfo.InvariantCulture),
                        IsEnabled = () => time.IsEnabled,
                        Pick = text => Set(time, TimePicker.TimeProperty, TimeSpan.Parse(text, CultureInfo.InvariantCulture)),
                    }));
                    return;
                case Switch sw:
                    nodes.Add(Leaf(new Target { Label = "switch: " + (sw.IsToggled ? "on" : "off"), IsEnabled = () => sw.IsEnabled, Tap = () => Set(sw, Switch.IsToggledProperty, !sw.IsToggled) }));
                    return;
                case CheckBox check:
                    nodes.Add(Leaf(new Target { Label = "checkbox: " + (check.IsChecked ? "[x]" : "[ ]"), IsEnabled = () => check.IsEnabled, Tap = () => Set(check, CheckBox.IsCheckedProperty, !check.IsChecked) }));
                    return;
                case RadioButton radio:
                    nodes.Add(Leaf(new Target {
                        Label = "radio " + Quote(radio.Content as string ?? radio.Value?.ToString()) + ": " + (radio.IsChecked ? "(o)" : "( )"),
                        IsEnabled = () => radio.IsEnabled,
                        Tap = () => Set(radio, RadioButton.IsCheckedProperty, true),
                    }));
                    return;
                case Slider slider:
                    nodes.Add(Leaf(new Target { Label = "slider: " + slider.Value.ToString(CultureInfo.InvariantCulture), IsEnabled = () => slider.IsEnabled, Pick = v => Set(slider, Slider.ValueProperty, double.Parse(v, CultureInfo.InvariantCulture)) }));
                    return;
                case Stepper stepper:
                    nodes.Add(Leaf(new Target { Label = "stepper: " + stepper.Value.ToString(CultureInfo.InvariantCulture), IsEnabled = () => stepper.IsEnabled, Pick = v => Set(stepper, Stepper.ValueProperty, double.Parse(v, CultureInfo.InvariantCulture)) }));
                    return;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning)
                        nodes.Add(TextNode("(busy)"));
                    return;
                case WebView web:
                    VisitWebView(web, nodes);
                    return;
                case Image image when TapOf(view) != null:
                    nodes.Add(Leaf(new Target { Label = "image " + Quote(image.Source is FileImageSource file ? file.File : NameOf(image)), IsEnabled = () => image.IsEnabled, Tap = TapOf(view) }));
                    return;
                case ListView list:
                    VisitListView(list, nodes);
                    return;
                case TableView table:
                    VisitTableView(table, nodes);
                    return;
                case ItemsView items:
                    VisitItemsView(items, nodes);
                    return;
            }

            var children = new List<Node>();
            foreach (var child in ((IElementController)element).LogicalChildren)
                Visit(child, children);
            if (children.Count == 0)
                VisitTemplatedItems(element, children);
            // A tap target without text of its own (an overlay over a row) reads as its nearest sibling with text.
            foreach (var t in children.Where(n => n.Target?.Label == "tap" && Texts(n.Children).Count == 0).ToList()) {
                var near = children.Where(n => n.Target == null && Texts(new List<Node> { n }).Count > 0).OrderBy(n => Math.Abs(children.IndexOf(n) - children.IndexOf(t))).FirstOrDefault();
                if (near != null && children.Remove(near)) {
                    t.Children.Add(near);
                    t.Target.Label = null;
                }
            }
            var gesture = TapOf(view);
            if (gesture != null)
                nodes.Add(new Node { Target = new Target { Label = Texts(children).Count > 0 ? null : "tap", IsEnabled = () => view.IsEnabled, Tap = gesture }, Children = children });
            else
                nodes.AddRange(children);
        }

        static Action TapOf(View view)
        {
            var tap = view?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
            // Only the first tap recognizer is used, and SendTapped fires it at once without
            // regard to its NumberOfTapsRequired; on a device a recognizer that asks for two taps
            // needs two taps.
            return tap == null ? null : () => tap.SendTapped(view);
        }

        static string NameOf(Element e)
            => !string.IsNullOrEmpty(e.AutomationId) ? e.AutomationId
             : !string.IsNullOrEmpty(e.ClassId) ? e.ClassId
             : e is ImageButton ib && ib.Source is FileImageSource f ? f.File
             : e is Button b && b.ImageSource is FileImageSource bf ? bf.File
             : e.GetType().Name;

        static string Shown(string text, bool password) => password ? new string('*', (text ?? "").Length) : OneLine(text);

        static void Set(BindableObject target, BindableProperty property, object value)
            => ((IElementController)target).SetValueFromRenderer(property, value);

        /// <summary>What typing does: focus, the text (cut to MaxLength), focus leaves, then the completed action.</summary>
        static void TypeInto(InputView input, string text, Action completed)
        {
            // The new text goes in as one value, so TextChanged is raised once with the final
            // text, whereas a device keyboard edits the text keystroke by keystroke and raises
            // TextChanged for each change.
            text = text ?? "";
            if (input.MaxLength >= 0 && text.Length > input.MaxLength)
                text = text.Substring(0, input.MaxLength);
            Focus(input, true);
            Set(input, InputView.TextProperty, text);
            Focus(input, false);
            completed();
        }

        static void Focus(VisualElement element, bool focused)
        {
            if (isFocusedKey?.GetValue(null) is BindablePropertyKey key)
                ((IElementController)element).SetValueFromRenderer(key, focused);
        }

        static int IndexOf(IList<string> items, string wanted)
        {
            for (int i = 0; i < items.Count; i++)
                if (string.Equals(items[i], wanted, StringComparison.OrdinalIgnoreCase))
                    return i;
            if (int.TryParse(wanted, NumberStyles.Integer, CultureInfo.InvariantCulture, out var n) && n >= 1 && n <= items.Count)
                return n - 1;
            throw new ArgumentException("no item " + Quote(wanted) + " (items: " + string.Join(" | ", items) + ")");
        }

        // ---- lists

        static void VisitListView(ListView list, List<Node> nodes)
        {
            if (list.HeaderElement != null)
                Visit(list.HeaderElement, nodes);
            var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            if (list.IsGroupingEnabled) {
                for (int g = 0; g < items.Count; g++) {
                    var group = items.GetGroup(g);
                    var header = group.HeaderContent;
                    string headerText = header is TextCell tc ? tc.Text : list.GetDisplayTextFromGroup(group.BindingContext) ?? group.Name;
                    if (header is ViewCell vc) {
                        var headerNodes = new List<Node>();
                        Visit(vc.View, headerNodes);
                        nodes.Add(new Node { Text = "#", Children = headerNodes });
                    } else if (!string.IsNullOrWhiteSpace(headerText)) {
                        nodes.Add(TextNode("# " + OneLine(headerText)));
                    }
                    var groupList = (IReadOnlyList<Cell>)group;
                    for (int i = 0; i < groupList.Count; i++) {
                        int gi = g, ii = i;
                        var cell = groupList[i];
                        nodes.Add(CellNode(cell, () => list.NotifyRowTapped(gi, ii, cell)));
                    }
                }
            } else {
                for (int i = 0; i < items.Count; i++) {
                    int index = i;
                    var cell = items[i];
                    nodes.Add(CellNode(cell, () => list.NotifyRowTapped(index, cell)));
                }
            }
            if (list.FooterElement != null)
                Visit(list.FooterElement, nodes);
            if (list.IsPullToRefreshEnabled && list.RefreshAllowed)
                nodes.Add(Leaf(new Target { Label = "refresh" + (list.IsRefreshing ? " (refreshing)" : ""), IsEnabled = () => list.IsEnabled && !list.IsRefreshing, Tap = list.BeginRefresh }));
        }

        static void VisitTableView(TableView table, List<Node> nodes)
        {
            if (table.Root == null)
                return;
            foreach (var section in table.Root) {
                if (!string.IsNullOrWhiteSpace(section.Title))
                    nodes.Add(TextNode("# " + OneLine(section.Title)));
                foreach (var cell in section) {
                    var c = cell;
                    nodes.Add(CellNode(c, () => cellOnTapped.Invoke(c, null)));
                }
            }
        }

        static Node CellNode(Cell cell, Action tapped)
        {
            Node node;
            switch (cell) {
                case SwitchCell sc:
                    node = Leaf(new Target { Label = "switch " + Quote(sc.Text) + ": " + (sc.On ? "on" : "off"), Tap = () => Set(sc, SwitchCell.OnProperty, !sc.On) });
                    break;
                case EntryCell ec:
                    node = Leaf(new Target {
                        Label = "entry " + Quote(ec.Label ?? ec.Placeholder) + ": " + OneLine(ec.Text),
                        Type = text => { Set(ec, EntryCell.TextProperty, text ?? ""); ec.SendCompleted(); },
                    });
                    break;
                case TextCell tc:
                    node = Leaf(new Target { Label = "row", Tap = tapped });
                    if (!string.IsNullOrWhiteSpace(tc.Text))
                        node.Children.Add(TextNode(OneLine(tc.Text)));
                    if (!string.IsNullOrWhiteSpace(tc.Detail))
                        node.Children.Add(TextNode(OneLine(tc.Detail)));
                    break;
                case ViewCell vc:
                    node = Leaf(new Target { Label = "row", Tap = tapped });
                    Visit(vc.View, node.Children);
                    break;
                default:
                    node = Leaf(new Target { Label = "row", Tap = tapped });
                    break;
            }
            node.Target.IsEnabled = () => cell.IsEnabled;
            foreach (var action in cell.ContextActions) {
                var mi = action;
                node.Children.Add(Leaf(new Target { Label = "menu item " + Quote(mi.Text), IsEnabled = () => mi.IsEnabled, Tap = () => ((IMenuItemController)mi).Activate() }));
            }
            return node;
        }

        static void VisitItemsView(ItemsView view, List<Node> nodes)
        {
            if (view is StructuredItemsView structured)
                VisitHeader(structured, structured.Header, structured.HeaderTemplate, nodes);
            int count = 0;
            if (view is GroupableItemsView groupable && groupable.IsGrouped && view.ItemsSource != null) {
                foreach (var group in view.ItemsSource) {
                    if (groupable.GroupHeaderTemplate != null)
                        nodes.Add(new Node { Text = "#", Children = ItemChildren(view, groupable.GroupHeaderTemplate, group) });
                    else
                        nodes.Add(TextNode("# " + OneLine(group?.ToString())));
                    if (group is IEnumerable members)
                        foreach (var item in members) {
                            nodes.Add(ItemNode(view, item));
                            count++;
                        }
                }
            } else if (view.ItemsSource != null) {
                foreach (var item in view.ItemsSource) {
                    nodes.Add(ItemNode(view, item));
                    count++;
                }
            }
            if (count == 0) {
                if (view.EmptyView is View empty)
                    Visit(empty, nodes);
                else if (view.EmptyViewTemplate != null)
                    nodes.AddRange(ItemChildren(view, view.EmptyViewTemplate, view.EmptyView));
                else if (view.EmptyView != null)
                    nodes.Add(TextNode(OneLine(view.EmptyView.ToString())));
            }
            if (view is StructuredItemsView footed)
                VisitHeader(footed, footed.Footer, footed.FooterTemplate, nodes);
        }

        static void VisitHeader(ItemsView view, object content, DataTemplate template, List<Node> nodes)
        {
            if (content is View v)
                Visit(v, nodes);
            else if (template != null)
                nodes.AddRange(ItemChildren(view, template, content));
            else if (content != null)
                nodes.Add(TextNode(OneLine(content.ToString())));
        }

        static Node ItemNode(ItemsView view, object item)
        {
            var children = ItemChildren(view, view.ItemTemplate, item);
            if (view is SelectableItemsView selectable && selectable.SelectionMode != SelectionMode.None) {
                bool selected = selectable.SelectionMode == SelectionMode.Single
                    ? Equals(selectable.SelectedItem, item)
                    : selectable.SelectedItems?.Contains(item) == true;
                return new Node {
                    Target = new Target { Label = "item" + (selected ? " *" : ""), IsEnabled = () => view.IsEnabled, Tap = () => Select(selectable, item) },
                    Children = children,
                };
            }
            return new Node { Children = children };
        }

        static void Select(SelectableItemsView view, object item)
        {
            if (view.SelectionMode == SelectionMode.Single) {
                view.SelectedItem = item;
            } else {
                var selected = new List<object>(view.SelectedItems ?? new List<object>());
                if (!selected.Remove(item))
                    selected.Add(item);
                view.UpdateSelectedItems(selected);
            }
        }

        /// <summary>The content of an item: its template's view (the same view while the item stays), bound to it.</summary>
        static List<Node> ItemChildren(Element container, DataTemplate template, object item)
        {
            var nodes = new List<Node>();
            var view = ItemView(container, template, item);
            if (view != null)
                Visit(view, nodes);
            else if (item != null)
                nodes.Add(TextNode(OneLine(item.ToString())));
            return nodes;
        }

        static View ItemView(Element container, DataTemplate template, object item)
        {
            if (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(item, container);
            if (template == null)
                return null;
            var cache = itemViews.GetOrCreateValue(container);
            var key = item ?? container;
            if (cache.TryGetValue(key, out var cached) && cached.BindingContext == item)
                return cached;
            var content = template.CreateContent();
            var view = content as View ?? (content as ViewCell)?.View;
            if (view == null)
                return null;
            view.BindingContext = item;
            view.Parent = container;
            cache[key] = view;
            return view;
        }

        /// <summary>A control that builds its rows itself from ItemsSource and ItemTemplate and has no children yet.</summary>
        static void VisitTemplatedItems(Element element, List<Node> nodes)
        {
            var type = element.GetType();
            if (!(type.GetProperty("ItemsSource")?.GetValue(element) is IEnumerable source))
                return;
            var template = type.GetProperty("ItemTemplate")?.GetValue(element) as DataTemplate;
            var selectedItem = type.GetProperty("SelectedItem");
            foreach (var item in source) {
                var children = ItemChildren(element, template, item);
                if (selectedItem != null && selectedItem.CanWrite) {
                    var it = item;
                    nodes.Add(new Node { Target = new Target { Label = "item", Tap = () => selectedItem.SetValue(element, it) }, Children = children });
                } else {
                    nodes.Add(new Node { Children = children });
                }
            }
        }
    }
}
