/*
 * Builds the row template for single-leg plays on the sports play slip. Each row is a two-column
 * grid with two buttons, one bound to the row's LeftItem and one to its RightItem. A button shows
 * its item's description, takes its colours from the item's IsSelected through converters, takes
 * its border from the row's MandatoryPickStatus, and runs the item's toggle command. FindConverter
 * finds those converters by resource key.
 */
using System.ComponentModel;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using PELNEREN.MVVM.Mobile;
using MELNOVIK.ViewModels;
using MELNOVIK.I18n;
using MELNOVIK.Converters;
using MELNOVIK.Behaviors;
using MELNOVIK.Controls;
using MELNOVIK.Model;
using MELNOVIK.ApiServiceClient;
using MELNOVIK.Model.Core.Forms;
using MELNOVIK.VM.Core.Collections;
using MELNOVIK.ViewModels.Core;
using MELNOVIK.VM.Core;
using MELNOVIK.Core.Property;
using MELNOVIK.ViewModels.Contests;
using SkiaSharp;
using Telerik.XamarinForms.Primitives;
using MELNOVIK.Model.Core.Forms.PropertyEditors;
using Telerik.XamarinForms.DataControls.ListView;
using System.Runtime.CompilerServices;
using MELNOVIK.Helpers;
using static MELNOVIK.Model.Core.DisposableNotifyValueExtensions;
using MELNOVIK.Model.Enums;
using MELNOVIK.Domain;

namespace MELNOVIK.Views.Contest
{
	public partial class SportsPlaySlipPage : ContentPage, IPageLifetime
	{
		// UI
		private DataTemplate SingleLegPlayDataTemplate => new DataTemplate(
			() =>
			{
				// Two equal star columns split the row width in half; with zero spacing, the
				// button margins alone set the gap.
				var grid = new Grid()
				{
					ColumnDefinitions = {
						new ColumnDefinition{ Width = new GridLength(1, GridUnitType.Star) },
						new ColumnDefinition{ Width = new GridLength(1, GridUnitType.Star) }
					},
					ColumnSpacing = 0d,
					Padding = 0d,
					Margin = 0d
				};

				// The left button's right margin of 4 plus the right button's left margin of 4
				// make an 8-unit gap, and the bottom margin of 8 separates rows.
				var lqFactor = new ButtonEx()
				{
					HorizontalTextAlignment = TextAlignment.Start,
					Margin = new Thickness(0d, 0d, 4d, 8d)
				};
				lqFactor.SetBinding(Button.TextProperty, new Binding("LeftItem.Description"));
				// Background and text colour both follow IsSelected, so toggling the item
				// recolours the button without rebuilding the row.
				lqFactor.SetBinding(Button.BackgroundColorProperty, 
					new Binding("LeftItem.IsSelected", converter: FindConverter("SelectionBackgroundColorConverter")));
				lqFactor.SetBinding(Button.TextColorProperty, new Binding("LeftItem.IsSelected", converter: FindConverter("SelectionForegroundColorConverter")));
				Grid.SetColumn(lqFactor, 0);
				lqFactor.BorderWidth = 2d;
				// Border colour is bound to the row rather than the item, so both buttons show the
				// same mandatory-pick state.
				lqFactor.SetBinding(Button.BorderColorProperty, 
					new Binding("MandatoryPickStatus", converter: FindConverter("MandatoryPickStatusColorConverter")));
				lqFactor.SetBinding(Button.CommandProperty, new Binding("LeftItem.ToggleSelectedCommand"));
				grid.Children.Add(lqFactor);

				var ubFactor = new ButtonEx()
				{
					HorizontalTextAlignment = TextAlignment.Start,
					Margin = new Thickness(4, 0d, 0d, 8d)
				};
				ubFactor.SetBinding(Button.TextProperty, new Binding("RightItem.Description"));
				ubFactor.SetBinding(Button.BackgroundColorProperty, 
					new Binding("RightItem.IsSelected", converter: FindConverter("SelectionBackgroundColorConverter")));
				ubFactor.SetBinding(Button.TextColorProperty, new Binding("RightItem.IsSelected", converter: FindConverter("SelectionForegroundColorConverter")));
				ubFactor.BorderWidth = 2d;
				ubFactor.SetBinding(Button.BorderColorProperty, 
					new Binding("MandatoryPickStatus", converter: FindConverter("MandatoryPickStatusColorConverter")));
				ubFactor.SetBinding(Button.CommandProperty, new Binding("RightItem.ToggleSelectedCommand"));
				Grid.SetColumn(ubFactor, 1);
				grid.Children.Add(ubFactor);

				return grid;
			});

		/// <summary>
		/// Page resources are checked before application resources. A missing key or a value that
		/// is not a converter gives null, and a binding with a null converter passes the raw value
		/// through.
		/// </summary>
		private IValueConverter FindConverter(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value as IValueConverter;
			if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
				return value as IValueConverter;
			return null;
		}
	}
}
