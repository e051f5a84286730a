/*
 * Callers fill a NotificationOptions with a title and description and pass it to the notificator's
 * Notify, which returns a task to await.
 */
using System.Threading.Tasks;
using MELNOVIK.Platform.Toast.Options;

namespace MELNOVIK.Platform.Toast.Interfaces
{
    /// <summary>
    /// Shows a notification on the device.
    /// </summary>
    public interface IToastNotificator
    {
        Task Notify(NotificationOptions options);
    }
}

namespace MELNOVIK.Platform.Toast.Options
{
    public class NotificationOptions
    {
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
