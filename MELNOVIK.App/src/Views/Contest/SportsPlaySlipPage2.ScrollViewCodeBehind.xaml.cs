/*
 * Builds the play slip page from XAML and handles keyboard overlap by resizing the ScrollView that
 * holds VerticalStackLayoutPageContent. KeyboardShift adds the shift to its height request, and
 * KeyboardUnshift restores automatic sizing.
 */
using System;
using MELNOVIK.Controls;
using MELNOVIK.Model;
using MELNOVIK.Model.Parse;
using MELNOVIK.Utility;
using MELNOVIK.ViewModels;
using Xamarin.Forms;
using System.Threading.Tasks;

namespace MELNOVIK.Views.Contest
{
    public partial class SportsPlaySlipPage2 : BaseContentPage, IPageLifetime, IRequiresKeyboardOverlapHelp
    {
        public SportsPlaySlipPage2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This hook and the other async void hooks only yield once and then finish, so they have
        /// no effect and callers cannot await them.
        /// </summary>
        public async void CleanupPage()
        {
            await Task.Yield();
        }

        public async void BeforeShiftUp()
        {
            await Task.Yield();
        }

        public async void AfterShiftDown()
        {
            await Task.Yield();
        }

        public async void AfterKeyboardHide()
        {
            await Task.Yield();
        }

        public void KeyboardShift(double translateY)
        {
            // The parent must be a ScrollView. Otherwise the cast yields null and this line
            // throws.
            var originalLayoutHeight = (VerticalStackLayoutPageContent.Parent as ScrollView).Content.Height;
            // For example, a content height of 800 and a translateY of -300 give a height request
            // of 500.
            var newVal = originalLayoutHeight + translateY;
            System.Diagnostics.Debug.WriteLine("Original layout height: " + originalLayoutHeight + " - new value: " + newVal + " - delta " + translateY);
            (VerticalStackLayoutPageContent.Parent as ScrollView).HeightRequest = newVal;
        }

        /// <summary>
        /// In Xamarin.Forms, -1 is the default value, meaning no explicit height request.
        /// </summary>
        public void KeyboardUnshift()
        {
            (VerticalStackLayoutPageContent.Parent as ScrollView).HeightRequest = -1;
        }
    }
}
