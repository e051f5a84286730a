/*
 * Code-behind for a modal page whose tap-gesture handler moves input focus to the datePicker
 * control.
 */
using System;
using MELNOVIK.Controls;

namespace MELTEDOR.Views;

public partial class TwoFactorAuthPage : ModalPage
{
    public TwoFactorAuthPage() : base() => InitializeComponent();

    void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        datePicker.Focus();
    }
}
