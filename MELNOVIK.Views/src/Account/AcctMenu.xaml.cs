/*
 * Code-behind for a MAUI content view built from its XAML markup.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

using MELNOVIK.Controls;
using SkiaSharp;

namespace MELNOVIK.Views.Account;

public partial class AcctMenu : ContentView
{
    public AcctMenu()
    {
        // Named XAML elements stay null until this call runs.
        InitializeComponent();
    }
}
