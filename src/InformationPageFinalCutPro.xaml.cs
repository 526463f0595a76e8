/*
 * Information page whose buttons send the user out of the app: each Clicked handler passes a fixed
 * address to the OS, either as a web page through Xamarin.Essentials Browser or as a mail link
 * through Device. The title comes from the app's language resource when the page is built, and
 * pressing back rebuilds the main page instead of returning through a navigation stack.
 */
using System;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FinalCutPro
{
    public partial class InformationPageFinalCutPro : ContentPage
    {
        public InformationPageFinalCutPro()
        {
            this.InitializeComponent();
            // The title is read once here, so it keeps this text even if the language setting
            // changes while the page is open.
            this.Title = App.LanguageMenuApp123FinalCutPro.MenuInformation123FinalCutPro;
            this.InitializeComponent();
        }
        async void OnButtonClickedGooglePlay(object sender, EventArgs args)
        {
            // SystemPreferred opens the page in the platform's in-app browser where one exists,
            // and otherwise in the default browser; each handler below repeats this pattern.
            await Browser.OpenAsync("https://play.google.com/store/apps/dev?id=DEVELOPER_ID/", BrowserLaunchMode.SystemPreferred);
        }
        
        async void OnButtonClickedFacebook(object sender, EventArgs args)
        {
            await Browser.OpenAsync("https://www.facebook.com/samplestudio/", BrowserLaunchMode.SystemPreferred);
        }
        
        async void OnButtonClickedInstagram(object sender, EventArgs args)
        {
            await Browser.OpenAsync("https://www.instagram.com/samplestudio/", BrowserLaunchMode.SystemPreferred);
        }
        
        async void OnButtonClickedYoutube(object sender, EventArgs args)
        {
            await Browser.OpenAsync("https://www.youtube.com/channel/CHANNEL_ID/", BrowserLaunchMode.SystemPreferred);
        }
        
        async void OnButtonClickedTiktok(object sender, EventArgs args)
        {
            await Browser.OpenAsync("https://www.tiktok.com/@samplestudio/", BrowserLaunchMode.SystemPreferred);
        }
        
        async void OnButtonClickedLinkedin(object sender, EventArgs args)
        {
            await Browser.OpenAsync("https://www.linkedin.com/in/samplestudio/", BrowserLaunchMode.SystemPreferred);
        }
        
        async void OnButtonClickedReddit(object sender, EventArgs args)
        {
            await Browser.OpenAsync("https://www.reddit.com/user/samplestudio/", BrowserLaunchMode.SystemPreferred);
        }
        
        async void OnButtonClickedTwitter(object sender, EventArgs args)
        {
            await Browser.OpenAsync("https://twitter.com/samplestudio/", BrowserLaunchMode.SystemPreferred);
        }
        
        async void OnButtonClickedPinterest(object sender, EventArgs args)
        {
            await Browser.OpenAsync("https://pl.pinterest.com/samplestudio/", BrowserLaunchMode.SystemPreferred);
        }
        
        async void OnButtonClickedContactUs(object sender, EventArgs args)
        {
            // The mailto URI is handed to the OS, which opens the default mail app; this call is
            // not awaited.
            Device.OpenUri(new Uri("mailto:contact@samplestudio.example"));
        }
        async void OnButtonClickedPrivacyPolicy(object sender, EventArgs args)
        {
            await Browser.OpenAsync("http://samplestudio.example/privacy-policy.html", BrowserLaunchMode.SystemPreferred);
        }
        protected override bool OnBackButtonPressed()
        {
            // This sets a new instance as the root page, so no state from the earlier main page is
            // kept.
            Application.Current.MainPage = new MainPageFinalCutPro();
            // Returning true marks the press as handled, so the platform's default back behaviour
            // does not run.
            return true;
        }
    }
}
