using System;
using System.Linq;
using Android.OS;
using MELNOVIK.Controls;
using Xamarin.Forms;
using Xunit;

namespace MELNOVIK.App.Tests
{
    /// <summary>Controls the jobs' pages are built from: the item lists (bet results, contest legs) and the
    /// Play+ "As of" label.</summary>
    [Collection("Platform")]
    public sealed class ControlsTests
    {
        [Fact]
        public void An_items_stack_of_three_items_puts_no_view_in_twice()
        {
            var stack = new ItemsStack { ItemTemplate = new DataTemplate(() => new Label()), BindingContext = new object() };
            stack.ItemsSource = new[] { "first", "second", "third" };

            Assert.Equal(5, stack.Children.Count);
            Assert.Equal(stack.Children.Count, stack.Children.Distinct().Count());
        }

        [Fact]
        public void A_time_five_hours_ago_reads_five_hours_ago()
        {
            Looper.PrepareMainLooper();
            var label = new TimeAgoLabel { Value = DateTimeOffset.Now.AddHours(-5).AddMinutes(-10) };

            Assert.Equal("5 hours ago", label.Text);
        }
    }
}
