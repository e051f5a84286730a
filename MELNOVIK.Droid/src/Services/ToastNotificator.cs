using System.Threading.Tasks;
using Android.Widget;
using MELNOVIK.Platform.Toast.Interfaces;
using MELNOVIK.Platform.Toast.Options;

namespace MELNOVIK.Droid
{
    /// <summary>
    /// Shows a notification as a toast: the title, and the description under it.
    /// </summary>
    public class ToastNotificator : IToastNotificator
    {
        public Task Notify(NotificationOptions options)
        {
            var text = string.IsNullOrEmpty(options?.Description) ? options?.Title : options.Title + "\n" + options.Description;
            Toast.MakeText(Android.App.Application.Context, text, ToastLength.Long).Show();
            return Task.CompletedTask;
        }
    }
}
