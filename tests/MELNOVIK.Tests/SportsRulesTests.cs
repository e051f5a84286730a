using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using MELNOVIK.Controls;
using PELNEREN.MVVM;
using Xamarin.Forms;
using Xunit;

namespace MELNOVIK.Tests
{
    /// <summary>
    /// What the sports pages rest on besides the prices: the view models' bulk-updated lists
    /// (league groups, game groups, straight bets) and the bet slip's item stacks, whose teaser
    /// legs take their template from a selector.
    /// </summary>
    public class SportsRulesTests
    {
        [Fact]
        public void Reset_replaces_the_items_with_one_notification()
        {
            var list = new SmartCollection<int>(new[] { 1, 2, 3 });
            var changes = new List<NotifyCollectionChangedAction>();
            list.CollectionChanged += (_, e) => changes.Add(e.Action);

            // The new items may be a query over the list itself.
            list.Reset(list.Where(i => i > 1).Select(i => i * 10));

            Assert.Equal(new[] { 20, 30 }, list);
            Assert.Equal(new[] { NotifyCollectionChangedAction.Reset }, changes);
            list.AddRange(new[] { 40, 50 });
            Assert.Equal(new[] { 20, 30, 40, 50 }, list);
            Assert.Equal(2, changes.Count);
        }

        private sealed class ByParity : DataTemplateSelector
        {
            public DataTemplate Even { get; } = new DataTemplate(() => new Label { Text = "even" });
            public DataTemplate Odd { get; } = new DataTemplate(() => new Label { Text = "odd" });
            protected override DataTemplate OnSelectTemplate(object item, BindableObject container) => (int)item % 2 == 0 ? Even : Odd;
        }

        [Fact]
        public void ItemsStack_takes_each_items_template_from_a_selector()
        {
            var stack = new ItemsStack { ItemTemplate = new ByParity(), BindingContext = new object() };

            stack.ItemsSource = new[] { 1, 2, 3 };

            Assert.Equal(new[] { "odd", "even", "odd" }, stack.Children.OfType<Label>().Select(l => l.Text));
            Assert.Equal(new object[] { 1, 2, 3 }, stack.Children.OfType<Label>().Select(l => l.BindingContext));
        }
    }
}
