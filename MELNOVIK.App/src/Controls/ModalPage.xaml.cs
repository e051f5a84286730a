/*
 * A content page for modal screens that lets a bound command take over the back button and sets a
 * top offset height for iOS layouts. The constructor fixes that height once from the platform and
 * App.SafeAreaInsets. When BackCommand is set, OnBackButtonPressed always runs it through
 * CanExecute and reports the press as handled.
 */
using MELNOVIK.Platform;
using System.Windows.Input;
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
	public class ModalPage : ContentPage
	{
		public static readonly BindableProperty BackCommandProperty = BindableProperty.Create(nameof(BackCommand), typeof(ICommand), typeof(ModalPage));
		public static readonly BindableProperty BackCommandParameterProperty = BindableProperty.Create(nameof(BackCommandParameter), typeof(object), typeof(ModalPage));
		public static readonly BindableProperty IosPseudoStatusBarHeightProperty = BindableProperty.Create(nameof(IosPseudoStatusBarHeight), typeof(double), typeof(ModalPage), 0.0);

		public ModalPage()
		{
			// On iOS a top inset of 0 falls back to 20, while a nonzero inset is used as is (an
			// inset of 44 gives 44). Other platforms get 0.
			if (Device.RuntimePlatform == Device.iOS)
			{
				if (App.SafeAreaInsets.Top == 0)
					IosPseudoStatusBarHeight = 20;
				else
					IosPseudoStatusBarHeight = App.SafeAreaInsets.Top;
			}
			else
			{
				IosPseudoStatusBarHeight = 0;
			}
		}

		public ICommand BackCommand
		{
			get
			{
				return (ICommand)GetValue(BackCommandProperty);
			}
			set
			{
				SetValue(BackCommandProperty, value);
			}
		}

		public object BackCommandParameter
		{
			get
			{
				return GetValue(BackCommandParameterProperty);
			}
			set
			{
				SetValue(BackCommandParameterProperty, value);
			}
		}

		public double IosPseudoStatusBarHeight
		{
			get
			{
				return (double)GetValue(IosPseudoStatusBarHeightProperty);
			}
			set
			{
				SetValue(IosPseudoStatusBarHeightProperty, value);
			}
		}

		/// <summary>
		/// With a command set, this returns true even when CanExecute is false, so the press is
		/// consumed and the page stays. With no command, the default handling runs.
		/// </summary>
		protected override bool OnBackButtonPressed()
		{
			if (BackCommand != null)
			{
				if (BackCommand.CanExecute(BackCommandParameter))
					BackCommand.Execute(BackCommandParameter);

				return true;
			}

			return base.OnBackButtonPressed();
		}
	}
}
