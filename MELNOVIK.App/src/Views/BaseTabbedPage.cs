/*
 * Gives a tabbed page the same back-press routing as BaseContentPage, passing presses to a
 * VmStgBase binding context first.
 */
using VM = MELNOVIK.ViewModels;


namespace MELNOVIK.Views
{
    public class BaseTabbedPage : Xamarin.Forms.TabbedPage
    {
        protected override bool OnBackButtonPressed()
        {
            bool isHandled = ((BindingContext) as VM.VmStgBase)?.OnBackButtonPressed() ?? false;
            // When the view model declines or is absent, TabbedPage's default handling applies.
            return isHandled ? isHandled : base.OnBackButtonPressed();
        }

        public void OnSoftBackButtonPressed() => (BindingContext as VM.VmStgBase)?.OnSoftBackButtonPressed();

        public bool NeedOverrideSoftBackButton { get; set; }

    }
}
