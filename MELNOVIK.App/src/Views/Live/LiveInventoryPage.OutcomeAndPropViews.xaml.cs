using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MELNOVIK.ViewModels.Live;
using MELNOVIK.ViewModels;
using MELNOVIK.Effects;
using PELNEREN.MVVM;
using Xamarin.Essentials;
using MELNOVIK.Services;

namespace MELNOVIK.Views.Live
{
#if SKETCHING // another app's sketch pad (SketchService, Pad): this page part stays out (README)
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LiveInventoryPage : BaseContentPage, IPageLifetime
	{
		#region IPageLifetime (Related to Pad Sketching)
		public void OnAppearing()
		{
			// whenever the page is appearing, queue the sketch pad for reappearing
			SketchService.QueueShow(Pad);
		}

		public void OnDisappearing()
		{
			// whenever the page is disappearing, immediately tell the sketch pad to disappear
			Pad.NotQueuedHidePad();
		}
		#endregion
	}
#endif

	
    public class OutcomeView : ContentView
    {
        /// <summary>
        /// The name "Outcome" must match the property below for XAML bindings to find it. It is
        /// null until a value is bound, and by default changes flow only from source to view.
        /// </summary>
        public static readonly BindableProperty OutcomeProperty = BindableProperty.Create(
        propertyName: "Outcome",
        returnType: typeof(VmOutcome),
        declaringType: typeof(OutcomeView),
        defaultValue: null,
        defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// Bindings write through SetValue and skip this wrapper, so any logic added here would not
        /// run for bound values.
        /// </summary>
        public VmOutcome Outcome
        {
            get { return (VmOutcome)GetValue(OutcomeProperty); }
            set { SetValue(OutcomeProperty, value); }
        }
    }

	public class PropView : ContentView
    {
        /// <summary>
        /// As with OutcomeView, "Prop" must match the property name below, and it is null until
        /// bound.
        /// </summary>
        public static readonly BindableProperty PropProperty = BindableProperty.Create(
        propertyName: "Prop",
        returnType: typeof(VmProp),
        declaringType: typeof(PropView),
        defaultValue: null,
        defaultBindingMode: BindingMode.OneWay);
        public VmProp Prop
        {
            get { return (VmProp)GetValue(PropProperty); }
            set { SetValue(PropProperty, value); }
        }
    }
}
