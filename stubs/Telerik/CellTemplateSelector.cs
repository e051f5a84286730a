// Stand-in for Telerik UI for Xamarin's RadListView (not served), written from the app's calls: the
// template the inner Xamarin.Forms ListView uses for rows and group headers. It picks the app's
// template (or asks the app's DataTemplateSelector), and makes a cell of what that template builds: a
// Cell (ListViewTemplateCell) as it is, a bare View (Telerik's group header templates) inside a ViewCell.
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Telerik.XamarinForms.DataControls.ListView;

namespace Telerik.XamarinForms.DataControls
{
    internal sealed class CellTemplateSelector : DataTemplateSelector
    {
        private readonly Func<DataTemplate> template;
        private readonly Func<ListViewItemStyle> style;
        private readonly Dictionary<DataTemplate, DataTemplate> wrappers = new Dictionary<DataTemplate, DataTemplate>();
        private DataTemplate textTemplate;

        /// <param name="template">The app's template or template selector in force.</param>
        /// <param name="style">The item style in force (null for group headers).</param>
        public CellTemplateSelector(Func<DataTemplate> template, Func<ListViewItemStyle> style)
        {
            this.template = template;
            this.style = style;
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var source = template();
            if (source is DataTemplateSelector selector)
                source = selector.SelectTemplate(item, container);

            if (source == null)
            {
                // No template: the row shows the item's text, as a plain ListView does.
                return textTemplate ?? (textTemplate = new DataTemplate(() =>
                {
                    var cell = new TextCell();
                    cell.SetBinding(TextCell.TextProperty, ".");
                    return cell;
                }));
            }

            if (!wrappers.TryGetValue(source, out var wrapper))
            {
                wrapper = new DataTemplate(() => MakeCell(source));
                wrappers.Add(source, wrapper);
            }
            return wrapper;
        }

        private Cell MakeCell(DataTemplate source)
        {
            var content = source.CreateContent();
            Cell cell;
            switch (content)
            {
                case Cell c:
                    cell = c;
                    break;
                case View v:
                    cell = new ViewCell { View = v };
                    break;
                default:
                    throw new InvalidOperationException(
                        "A RadListView template must build a Cell or a View, not " + (content?.GetType().Name ?? "null") + ".");
            }

            var itemStyle = style?.Invoke();
            if (itemStyle != null && cell is ViewCell viewCell && viewCell.View != null &&
                itemStyle.BackgroundColor != Color.Default && viewCell.View.BackgroundColor == Color.Default)
            {
                viewCell.View.BackgroundColor = itemStyle.BackgroundColor;
            }
            return cell;
        }
    }
}
