using Android.Content;

namespace MELNOVIK.Droid
{
    /// <summary>
    /// Opens the app's page in the store, where the player rates it.
    /// </summary>
    public class AppRating : IAppRating
    {
        public void RateApp()
        {
            var context = Android.App.Application.Context;
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + context.PackageName));
            intent.AddFlags(ActivityFlags.NewTask);
            context.StartActivity(intent);
        }
    }
}
