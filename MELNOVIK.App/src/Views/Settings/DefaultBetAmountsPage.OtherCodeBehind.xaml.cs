/*
 * Saves the default bet amounts and four preset amounts one field at a time as the user completes
 * each entry. Each completion handler formats the control's Value with App.Culture, passes that
 * text by ref to ISpManager.GetSetting, parses the result back, writes it to the control and
 * stores it with SetSetting. When a value is stored, focus moves on along SportsEntry, CardsEntry
 * and LivePreset1 to LivePreset4, and the last field drops focus; when a get or set fails, focus
 * is put back on a field. In design mode the service calls are skipped and every step counts as
 * successful.
 */
using Xamarin.Forms;
using System;
using MELNOVIK.ViewModels;
using Xamarin.Forms.Xaml;
using MELNOVIK.Controls;
using Xamarin.Essentials;
using MELNOVIK.Framework;

namespace MELNOVIK.Views.Settings
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DefaultBetAmountsPage : ContentPage, IPageLifetime
	{
		public DefaultBetAmountsPage() {
			InitializeComponent();
		}

		public void CleanupPage() {
		}

		/// <summary>
		/// Completing the sports field stores nothing by itself; it only hands focus to CardsEntry,
		/// whose handler saves the sports amount along with the cards amount.
		/// </summary>
		private void SportsEntry_OnCompleted(object sender, EventArgs e) =>
			CardsEntry.EmuFocus();

		/// <summary>
		/// Saves the sports amount first when its layout is visible, then the cards amount when
		/// that layout is visible; when both layouts are hidden, nothing happens.
		/// </summary>
		private void CardsEntry_OnCompleted(object sender, EventArgs e)
		{
			if (SportsLayout.IsVisible)
			{
				// Because defSportsBetAmount is passed by ref, whatever text GetSetting leaves in
				// it is what gets parsed and saved. For example, a Value of 2.5 formatted in a
				// culture with a comma separator becomes "2,5" and parses back to 2.5, since the
				// same culture is used both ways.
				string defSportsBetAmount = SportsEntry.Value.ToString(App.Culture);

				// A true IsDesignModeEnabled short-circuits the ||, so no ISpManager is resolved
				// in the designer.
				if (DesignMode.IsDesignModeEnabled ||
					DependencyService.Resolve<ISpManager>().GetSetting(SettingConstants.DefaultBetAmountVirtuals, ref defSportsBetAmount))
				{
					// Parsed with App.Culture, the same culture the amount was formatted with.
					decimal sportDecAmt = Convert.ToDecimal(defSportsBetAmount, App.Culture);
					SportsEntry.Value = sportDecAmt;
					if (DesignMode.IsDesignModeEnabled ||
						DependencyService.Resolve<ISpManager>().SetSetting(SettingConstants.DefaultBetAmountVirtuals, defSportsBetAmount))
					{
						// When cards is hidden, return here; otherwise fall through so the cards
						// amount is saved as well.
						if (!CardsLayout.IsVisible)
						{
							CardsEntry.EmuFocus();
							return;
						}
					}
					else
						SportsEntry.EmuFocus();
				}
				else
					SportsEntry.EmuFocus();
			}

			// Reached when sports is hidden, when the sports amount was saved, or when the sports
			// get or set failed and focus was already put back on SportsEntry.
			if (CardsLayout.IsVisible)
			{
				string defCardsBetAmount = CardsEntry.Value.ToString(App.Culture);

				if (DesignMode.IsDesignModeEnabled ||
					DependencyService.Resolve<ISpManager>().GetSetting(SettingConstants.DefaultBetAmountCardsAndCasino, ref defCardsBetAmount))
				{
					decimal sportDecAmt = Convert.ToDecimal(defCardsBetAmount, App.Culture);
					CardsEntry.Value = sportDecAmt;
					if (DesignMode.IsDesignModeEnabled ||
						DependencyService.Resolve<ISpManager>().SetSetting(SettingConstants.DefaultBetAmountCardsAndCasino, defCardsBetAmount))
					{
						// Only a stored cards amount moves focus on to the first preset, and the
						// return stops the method there.
						LivePreset1.EmuFocus();
						return;
					}
					else
						CardsEntry.EmuFocus();
				}
				else
					SportsEntry.EmuFocus();
			}
		}

		private void LivePreset1_OnCompleted(object sender, EventArgs e)
		{
			string presetAmt = LivePreset1.Value.ToString(App.Culture);
			// Same get, parse and set steps as the cards field, keyed to PresetAmount1; focus
			// stays on LivePreset1 until both calls succeed.
			if (DesignMode.IsDesignModeEnabled ||
			    DependencyService.Resolve<ISpManager>().GetSetting(SettingConstants.PresetAmount1, ref presetAmt))
			{
				decimal presetDecAmt = Convert.ToDecimal(presetAmt, App.Culture);
				LivePreset1.Value = presetDecAmt;
				if (DesignMode.IsDesignModeEnabled ||
				    DependencyService.Resolve<ISpManager>().SetSetting(SettingConstants.PresetAmount1, presetAmt)) {
					LivePreset2.EmuFocus();
					return;
				}
				LivePreset1.EmuFocus();
			}
			else
				LivePreset1.EmuFocus();
		}

		/// <summary>
		/// Second link in the preset chain: a stored PresetAmount2 moves focus to LivePreset3, and
		/// a failure keeps it on LivePreset2.
		/// </summary>
		private void LivePreset2_OnCompleted(object sender, EventArgs e)
		{
			string presetAmt = LivePreset2.Value.ToString(App.Culture);

			if (DesignMode.IsDesignModeEnabled ||
				DependencyService.Resolve<ISpManager>().GetSetting(SettingConstants.PresetAmount2, ref presetAmt))
			{
				decimal presetDecAmt = Convert.ToDecimal(presetAmt, App.Culture);
				LivePreset2.Value = presetDecAmt;
				if (DesignMode.IsDesignModeEnabled ||
					DependencyService.Resolve<ISpManager>().SetSetting(SettingConstants.PresetAmount2, presetAmt))
				{
					LivePreset3.EmuFocus();
					return;
				}
				LivePreset2.EmuFocus();
			}
			else
				LivePreset2.EmuFocus();
		}

		/// <summary>
		/// A stored PresetAmount3 sends focus to LivePreset4; a failed get or set refocuses
		/// LivePreset3.
		/// </summary>
		private void LivePreset3_OnCompleted(object sender, EventArgs e)
		{
			string presetAmt = LivePreset3.Value.ToString(App.Culture);

			if (DesignMode.IsDesignModeEnabled ||
				DependencyService.Resolve<ISpManager>().GetSetting(SettingConstants.PresetAmount3, ref presetAmt))
			{
				decimal presetDecAmt = Convert.ToDecimal(presetAmt, App.Culture);
				LivePreset3.Value = presetDecAmt;
				if (DesignMode.IsDesignModeEnabled ||
					DependencyService.Resolve<ISpManager>().SetSetting(SettingConstants.PresetAmount3, presetAmt))
				{
					LivePreset4.EmuFocus();
					return;
				}
				LivePreset3.EmuFocus();
			}
			else
				LivePreset3.EmuFocus();
		}

		private void LivePreset4_OnCompleted(object sender, EventArgs e)
		{
			string presetAmt = LivePreset4.Value.ToString(App.Culture);

			if (DesignMode.IsDesignModeEnabled ||
				DependencyService.Resolve<ISpManager>().GetSetting(SettingConstants.PresetAmount4, ref presetAmt))
			{
				decimal presetDecAmt = Convert.ToDecimal(presetAmt, App.Culture);
				LivePreset4.Value = presetDecAmt;
				if (DesignMode.IsDesignModeEnabled ||
					DependencyService.Resolve<ISpManager>().SetSetting(SettingConstants.PresetAmount4, presetAmt))
				{
					// The last preset drops focus instead of moving on, which ends the chain of
					// fields.
					LivePreset4.Unfocus();
					return;
				}
				LivePreset4.EmuFocus();
			}
			else
				LivePreset4.EmuFocus();
		}
	}
}
