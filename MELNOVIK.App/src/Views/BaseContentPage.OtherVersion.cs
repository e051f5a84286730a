/*
 * Base content page whose soft back button method and override setter accept calls but do nothing.
 */
namespace MELNOVIK.Views
{
    public class BaseContentPage : Xamarin.Forms.ContentPage
    {
        public void OnSoftBackButtonPressed()
        {            
        }

        public bool NeedOverrideSoftBackButton { set { } }
    }
}
