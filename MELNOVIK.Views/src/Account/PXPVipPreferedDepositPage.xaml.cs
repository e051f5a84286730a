/*
 * Defines a MAUI content page whose code-behind only loads its compiled XAML layout.
 */
using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace MELNOVIK.Views.Account;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PXPVipPreferedDepositPage : ContentPage
{
    public PXPVipPreferedDepositPage()
    {
        try
        {
            // Creates the controls declared in the matching XAML file.
            InitializeComponent();
        }
        catch (Exception ex)
        {

        }
    }
}
