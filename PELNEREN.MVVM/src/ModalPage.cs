/*
 * A ContentPage with write-only BackCommand and BackCommandParameter properties, each declared
 * with a static BindableProperty identifier, the Xamarin.Forms pattern that lets bindings and
 * styles set them.
 */
using System.Windows.Input;
using Xamarin.Forms;
using System.Runtime.CompilerServices;

namespace PELNEREN.MVVM
{
	public class ModalPage : ContentPage
	{
		public static readonly BindableProperty BackCommandProperty;
		public static readonly BindableProperty BackCommandParameterProperty;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ModalPage()
		{}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ModalPage()
		{}

		public ICommand BackCommand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {}
		}

		public object BackCommandParameter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set{}
		}
	}
}
