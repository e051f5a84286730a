/*
 * An entry whose OnBackspacePressed raises OnBackspace so subscribers can react to backspace
 * presses. The event passes a null sender and null arguments.
 */
using System;

namespace MELNOVIK.Controls
{
    public class OTPCustomEntry : Xamarin.Forms.Entry
    {
        #region OnBackspace
        public delegate void BackspaceEventHandler(object sender, EventArgs e);
        public event BackspaceEventHandler OnBackspace;
        public void OnBackspacePressed()
        { 
            if(OnBackspace != null)
            {
                OnBackspace(null, null);
            }
        }

        #endregion
    }
}
