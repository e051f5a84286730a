/*
 * Builds in code the label that tells the player a choice between two games is still required,
 * reading "Selection of either X or Y is mandatory." with X and Y taken from the binding context.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MELNOVIK.ViewModels.Contests;
using MELNOVIK.ViewModels;
using GalaSoft.MvvmLight.Messaging;
using PELNEREN.MVVM;

namespace MELNOVIK.Views.Contest
{
	public partial class SportsPlaySlipPage : ContentPage, IPageLifetime
	{
		private sealed partial class MandatorySelectionTemplate
		{
			internal object LoadDataTemplate()
			{
				var label = new Label();
				// Shown only while IsSelected is false, because the "Not" converter from the
				// application resources is applied to it; that resource is looked up when the
				// template loads.
				label.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSelected", converter: (IValueConverter)Application.Current.Resources["Not"]));
				// A dynamic resource, so the text color follows later changes to
				// ColorPrimaryDarkText.
				label.SetDynamicResource(Label.TextColorProperty, "ColorPrimaryDarkText");

				var formattedText = new FormattedString();
				formattedText.Spans.Add(new Span { Text = "Selection of either " });

				var leftGameSpan = new Span();
				// Resolved against the label's binding context, so the context must expose
				// LeftItem and RightItem.
				leftGameSpan.SetBinding(Span.TextProperty, new Binding("LeftItem.GameNumber", BindingMode.OneWay));
				formattedText.Spans.Add(leftGameSpan);

				formattedText.Spans.Add(new Span { Text = " or " });

				var rightGameSpan = new Span();
				rightGameSpan.SetBinding(Span.TextProperty, new Binding("RightItem.GameNumber", BindingMode.OneWay));
				formattedText.Spans.Add(rightGameSpan);

				formattedText.Spans.Add(new Span { Text = " is mandatory." });

				label.FormattedText = formattedText;
				return label;
			}
		}
	}
}
