using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.ComponentModel;
using Plugin.FilePicker;
using Plugin.FilePicker.Abstractions;
using System.Linq;
using FinalCutPro.Entity;

namespace FinalCutPro
{
    public partial class FlashcardCardPageFinalCutPro : ContentPage, INotifyPropertyChanged
    {
        // Raised on each appearance and disappearance. A banner re-check runs only while this still
        // holds the value it started with.
        int bannerCheckFinalCutPro;

        async void StartCounter()
        {
            // The callback repeats every ten seconds until the page disappears or appears again.
            int bannerCheck = ++bannerCheckFinalCutPro;
            Device.StartTimer(TimeSpan.FromSeconds(10), () =>
           {
               Console.WriteLine(" 10 SECOND INTERVAL: " + _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer.ToString());
               _contextFinalCutPro = App.GetContextFinalCutPro();
               // SingleOrDefault after Take(1) returns null on an empty table, so reading
               // BannerTimer then throws.
               var showBanner = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer <= 300;

                // The banner flag is raised on the main thread because it drives the UI.
                Device.BeginInvokeOnMainThread(() =>
               {
                   this.IsSomethingVisible = showBanner;

               });
               _contextFinalCutPro.SaveChanges();
               BindingContext = this;

               return bannerCheck == bannerCheckFinalCutPro; // True = Repeat again, False = Stop the timer 
           });

        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            bannerCheckFinalCutPro++;
        }
    }
}
