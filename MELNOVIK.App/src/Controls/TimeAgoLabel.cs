using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    /// <summary>
    /// Label that shows how long ago Value was. A loop started in the constructor refreshes it.
    /// </summary>
    public class TimeAgoLabel : Label
    {
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(
                propertyName: nameof(Value),
                returnType: typeof(DateTimeOffset),
                declaringType: typeof(TimeAgoLabel),
                propertyChanged: ValuePropertyChanged);

		public TimeAgoLabel()
		{
			this.Run();
		}

		private static void ValuePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            ((TimeAgoLabel)bindable).ValuePropertyChanged();
		}

        public DateTimeOffset Value
        {
            set { SetValue(ValueProperty, value); }
        }

        private void ValuePropertyChanged()
        {
            // A new value shows at once; Run keeps the text current after it.
            ProcessDefaultFormat((DateTimeOffset)GetValue(ValueProperty), out string displayString, out _);
            Text = displayString;
        }

        private async void Run()
        {
            while (true)
            {
                // A new Value shows at once (ValuePropertyChanged), but the next refresh waits out
                // the delay of the Value read here, up to 5 minutes.
                DateTimeOffset value = (DateTimeOffset)GetValue(ValueProperty);

                ProcessDefaultFormat(value, out _, out TimeSpan delay);

                // Text is assigned on the main thread, from the Value current there.
                Device.BeginInvokeOnMainThread(ValuePropertyChanged);

                await Task.Delay(delay);                
            }
        }

        private static void ProcessDefaultFormat(DateTimeOffset value, out string displayString, out TimeSpan delay)
        {
            TimeSpan delta = DateTimeOffset.Now - value.ToLocalTime();

            // More than a day ago shows the short date for the current culture, written in Value's
            // own offset.
            if (delta.TotalDays > 1)
            {
                // we're going to display the simple date
                displayString = value.ToString("d");
                // the simple date will never change, delay isn't
                // important and we typically won't be on this page more than a minute.
                delay = TimeSpan.FromMinutes(5);
                return;
            }
            
            //  X days ago
            if (delta.TotalHours > 23) 
            {
                // Example: 23.5 hours is 0.98 days, which rounds to 1, so the label reads
                // "Yesterday".
                if (Math.Round(Math.Abs(delta.TotalDays)) == 1)
                {
                    displayString = "Yesterday";
                }
                else
                {
                    displayString = String.Format("{0} days ago", Math.Floor(Math.Abs(delta.TotalDays)));
                }

                delay = TimeSpan.FromDays(1);
                return;
            }

            //  X hours ago, from two hours on; under two hours reads "about an hour ago" below
            if (delta.TotalMinutes > 2 * 60)
            {
                if (Math.Round(Math.Abs(delta.TotalHours)) == 1)
                {
                    displayString = "about an hour ago";
                }
                else
                {
                    displayString = $"{Math.Floor(Math.Abs(delta.TotalHours))} hours ago";
                }

                delay = TimeSpan.FromHours(1);
                return;
            }


            //  About an hour ago
            if (delta.TotalMinutes > 60)
            {
                displayString = "about an hour ago";
                delay = TimeSpan.FromMinutes(59);
                return;
            }

            //  X minutes ago
            if (delta.TotalSeconds > 60)
            {
                // The count is floored. For example, 90 seconds gives 1 ("about a minute ago") and
                // 150 seconds gives "2 minutes ago".
                if (Math.Floor(Math.Abs(delta.TotalMinutes)) == 1)
                {
                    displayString = "about a minute ago";
                }
                else
                {
                    displayString = $"{Math.Floor(Math.Abs(delta.TotalMinutes))} minutes ago";
                }

                delay = TimeSpan.FromSeconds(30);
                return;
            }

            //  Less than a minute ago
            if (delta.TotalSeconds >= 2)
            {
                displayString = $"{Math.Floor(Math.Abs(delta.TotalSeconds))} seconds ago";
                delay = TimeSpan.FromSeconds(1);
                return;
            }

            // Deltas under 2 seconds end here. So does a Value ahead of now, because Abs turns -5
            // seconds into "5 second ago".
            displayString = $"{Math.Floor(Math.Abs(delta.TotalSeconds))} second ago";
            delay = TimeSpan.FromSeconds(1);
        }
    }
}
