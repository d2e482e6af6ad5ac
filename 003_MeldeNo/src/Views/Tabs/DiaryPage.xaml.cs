/*
 * Plays an entry animation on the plus button each time the page appears, and a tap focuses a
 * hidden date picker.
 */
using System;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MeldeNo.Extensions;
using MeldeNo.Views.Base;
using System.Threading.Tasks;

namespace MeldeNo.Views.Tabs
{
    public partial class DiaryPage : AppBasePage
    {
        public DiaryPage()
        {
            InitializeComponent();
        }
 
        protected override async void OnAppearing()
        {
            await Task.Delay(200);
            await DORRARIOPlusButton.ScaleTo(0.1, 200);
            // Zero duration makes this an instant jump 400 units left, so the button regrows off
            // to the side before sliding in.
            await DORRARIOPlusButton.TranslateTo(-400, 0, 0);
            await DORRARIOPlusButton.ScaleTo(1, 500);
            // Not awaited, so this 800 ms spin runs alongside the 800 ms slide back into place.
            DORRARIOPlusButton.RotateYTo(360, 800);
            await DORRARIOPlusButton.TranslateTo(0, 0, 800, Easing.BounceIn);
            // Three pulses follow, each 250 ms up to 1.25 then 1000 ms bouncing back to 1.
            await DORRARIOPlusButton.ScaleTo(1.25, 250);
            await DORRARIOPlusButton.ScaleTo(1, 1000, Easing.BounceOut);
            await DORRARIOPlusButton.ScaleTo(1.25, 250);
            await DORRARIOPlusButton.ScaleTo(1, 1000, Easing.BounceOut);
            await DORRARIOPlusButton.ScaleTo(1.25, 250);
            await DORRARIOPlusButton.ScaleTo(1, 1000, Easing.BounceOut);
        }
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            hiddenDatePicker.Focus();
        }
    }
}
