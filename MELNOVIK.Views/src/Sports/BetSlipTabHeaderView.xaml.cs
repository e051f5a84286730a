/*
 * A tab header for the bet slip that exposes selection, header text and a command as bindable
 * properties. A tap on its content is re-raised as the Tapped event. Changing IsSelected shows or
 * hides the header box and recolours the label from application resources.
 */
using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace MELNOVIK.Views.Sports;
public partial class BetSlipTabHeaderView : ContentView
{
	/// <summary>
	/// The default is false, and the changed callback runs only when the value actually changes, so
	/// a new header shows its XAML styling until it is first selected.
	/// </summary>
	public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected),typeof(bool), typeof(BetSlipTabHeaderView), false, BindingMode.TwoWay, propertyChanged: OnSelectionValueChanged);
	public static readonly BindableProperty HeaderTextProperty = BindableProperty.Create(nameof(HeaderText), typeof(string), typeof(BetSlipTabHeaderView), string.Empty, BindingMode.TwoWay);
    public static readonly BindableProperty SelectedCommandProperty = BindableProperty.Create(nameof(SelectedCommand), typeof(Command), typeof(BetSlipTabHeaderView), null, BindingMode.TwoWay);


    public event EventHandler<TappedEventArgs> Tapped;

    public BetSlipTabHeaderView()
	{
		InitializeComponent();
        // The XAML binds HeaderText to this view itself, so only the inner content uses this
        // view as its binding context; host bindings on this view keep the host's context.
        Content.BindingContext = this;
    }

    public bool IsSelected
    {
		get => (bool)GetValue(IsSelectedProperty);
		set => SetValue(IsSelectedProperty, value);
    }

    public string HeaderText
	{
		get => (string)GetValue(HeaderTextProperty);
		set => SetValue(HeaderTextProperty, value);
    }

    public Command SelectedCommand
	{
		get => (Command)GetValue(SelectedCommandProperty);
		set => SetValue(SelectedCommandProperty, value);
    }

	private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
	{
		// Passes this view as sender rather than the gesture recognizer, so handlers can tell
		// which header was tapped.
		Tapped?.Invoke(this, e);
	}

    /// <summary>
    /// Runs on every construction, so Application.Current must exist and its resources must contain
    /// this key.
    /// </summary>
    Color textColorSelectediOS = (Color)Application.Current.Resources["ColorPrimaryText"];
    Color textColorUnselectediOS;

    static void OnSelectionValueChanged(BindableObject bindable, object oldValue, object newValue)
	{
		// This cast holds because the property is registered with this view as its owner type.
		var view = (BetSlipTabHeaderView)bindable;
		var isSelected = (bool)newValue;

        view.HeaderBoxView.IsVisible = isSelected;

        // Colours are read from resources on each change, so a resource swapped at runtime applies
        // from the next selection change.
        Color Black75Percent = (Color)Application.Current.Resources["ColorPrimary"];


		Color Black50Percentiki = (Color)Application.Current.Resources["ColorPrimaryText"];
		Black50Percentiki = Black50Percentiki.MultiplyAlpha(0.5f);


        Color Black50Percent = (Color)Application.Current.Resources["ColorButtonDisabledText"];


        if (isSelected)
		{
				view.HeaderLabel.TextColor = Black75Percent;
		}
		else
		{
			view.HeaderLabel.TextColor=Black50Percent;
		}


	}

}
