/*
 * Home menu page that labels its buttons from the app's current language strings and opens one
 * sub-page per button. A shared counter lets only the first tap after the page appears push a
 * page, and OnAppearing sets it back to zero when the user returns. Pressing back reads the first
 * management row and the first system-table row from the database, picks a flashcard status for
 * the selected flashcard language, and asks whether to quit the app, with a message chosen by that
 * status.
 */
using FinalCutPro.DataContext;
using FinalCutPro.Entity;
using System;
using System.Diagnostics;
using System.Linq;
using Xamarin.Forms;

namespace FinalCutPro
{
    public partial class HomePageFinalCutPro : ContentPage
    {
	    /// <summary>
	    /// Refilled from App.GetContextFinalCutPro before each query in OnBackButtonPressed, and
	    /// not read anywhere else on this page.
	    /// </summary>
	    private AppDbContext _contextFinalCutPro;
		/// <summary>
		/// Tap guard shared by all nine button handlers. Zero means no page has been pushed since
		/// this page last appeared.
		/// </summary>
		private short openFinalCutPro = 0;
        public HomePageFinalCutPro()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // The texts are set on every appearance, so a language changed on another page shows
            // as soon as this page is visible again.
            Title = App.LanguageMenuApp123FinalCutPro.MenuHomePage123FinalCutPro;
            btLearnFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.MenuLearn123FinalCutPro;
            btFlashcardFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.MenuFlashcards123FinalCutPro;
            btSearchFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.MenuSearch123FinalCutPro;
            btCategoryFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.MenuCategory1_123FinalCutPro;
            btProgressFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.MenuProgress123FinalCutPro;
            btManagementFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.MenuManagement123FinalCutPro;
            btLanguageFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.MenuLanguage123FinalCutPro;
            btSettingsFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.MenuSettings123FinalCutPro;
            btInformationFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.MenuInformation123FinalCutPro;
            base.OnAppearing();
            // The reset comes last, after the labels, so the first tap after returning can
            // navigate again.
            openFinalCutPro = 0;
        }

        /// <summary>
        /// Builds the quit prompt from database state, shows it asynchronously and always returns
        /// true, so the back press never pops or closes this page by itself.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            _contextFinalCutPro = App.GetContextFinalCutPro();

            // ToList loads all Management rows and only the first is used. The system table below
            // is read the same way.
            var ManagementFinalCutPro123 = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault();
            _contextFinalCutPro.SaveChanges();
            _contextFinalCutPro = App.GetContextFinalCutPro();

            var ListTableSystem123FinalCutPro = _contextFinalCutPro.ListTableSystem123FinalCutPro.ToList().Take(1).SingleOrDefault();
            _contextFinalCutPro.SaveChanges();
            int StatusFlashcardFinalCutPro = 0;
            _contextFinalCutPro = App.GetContextFinalCutPro();
            // Finds the language row whose ID equals the selected flashcard language and keeps
            // that same ID. First throws if no such row exists.
            var CountryFinalCutPro = _contextFinalCutPro.LanguageSelectApp123FinalCutPro.First(x => x.IDLanguage123FinalCutPro == ManagementFinalCutPro123.IDSelectedLanguageFlashcard123FinalCutPro).IDLanguage123FinalCutPro;
            _contextFinalCutPro.SaveChanges();

            // These are five separate checks, not else-if, so when the selected ID matches several
            // slots the last match sets the status. For example, if it equals both IDENGQaA1 and
            // IDLanguageQaA4, the status becomes ID4Status. With no match the status stays 0.
            if (ManagementFinalCutPro123.IDSelectedLanguageFlashcard123FinalCutPro == ListTableSystem123FinalCutPro.IDENGQaA1FinalCutPro)
            {
                StatusFlashcardFinalCutPro = ListTableSystem123FinalCutPro.ID1StatusFinalCutPro;
            }

            // CountryFinalCutPro was read as the selected language's own ID, so both halves of
            // this test compare that ID with the second slot.
            if (ManagementFinalCutPro123.IDSelectedLanguageFlashcard123FinalCutPro == ListTableSystem123FinalCutPro.IDLanguageQaA2FinalCutPro || CountryFinalCutPro == ListTableSystem123FinalCutPro.IDLanguageQaA2FinalCutPro)
            {
                StatusFlashcardFinalCutPro = ListTableSystem123FinalCutPro.ID2StatusFinalCutPro;
            }

            if (ManagementFinalCutPro123.IDSelectedLanguageFlashcard123FinalCutPro == ListTableSystem123FinalCutPro.IDLanguageQaA3FinalCutPro)
            {
                StatusFlashcardFinalCutPro = ListTableSystem123FinalCutPro.ID3StatusFinalCutPro;
            }

            if (ManagementFinalCutPro123.IDSelectedLanguageFlashcard123FinalCutPro == ListTableSystem123FinalCutPro.IDLanguageQaA4FinalCutPro)
            {
                StatusFlashcardFinalCutPro = ListTableSystem123FinalCutPro.ID4StatusFinalCutPro;
            }

            if (ManagementFinalCutPro123.IDSelectedLanguageFlashcard123FinalCutPro == ListTableSystem123FinalCutPro.IDLanguageQaA5FinalCutPro)
            {
                StatusFlashcardFinalCutPro = ListTableSystem123FinalCutPro.ID5StatusFinalCutPro;
            }

            // The dialog awaits the user's answer, so it runs on the UI thread after this method
            // has already returned true.
            Device.BeginInvokeOnMainThread(async () =>
            {
                bool Answer = false;
                // A status of exactly 2 shows the MessageLearn11a text. A status of 0, 1 or any
                // other value shows the MessageHomePage1b text.
                if (StatusFlashcardFinalCutPro == 2)
                {
                    Answer = await DisplayAlert(App.LanguageMenuApp123FinalCutPro.LabelAlert123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageLearn11a123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageYes123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageNo123FinalCutPro.Trim());
                }
                else
                {
                    Answer = await DisplayAlert(App.LanguageMenuApp123FinalCutPro.LabelAlert123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageHomePage1b123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageYes123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageNo123FinalCutPro.Trim());
                }
                if (Answer)
                {
                    // Only a Yes answer closes the app. No leaves the user on this page.
                    Application.Current.Quit();
                }
            });
			return true;
        }

        private async void LearnFinalCutPro(object sender, EventArgs args)
        {
			// Example: the first tap sees 0, sets the counter to 1 and pushes the learn page. A
			// second quick tap then sees a nonzero value and does nothing.
			if (openFinalCutPro == 0)
			{
				openFinalCutPro++;
				await Navigation.PushAsync(new LearnSelectPageFinalCutPro());
			}
			// This runs after the await as well, so a tap that pushed a page leaves the counter at
			// 2 or more. Any nonzero value blocks navigation until OnAppearing resets it.
			openFinalCutPro++;
        }

        private async void FlashcardFinalCutPro(object sender, EventArgs args)
        {
			if (openFinalCutPro == 0)
			{
				openFinalCutPro++;
				await Navigation.PushAsync(new FlashcardSelectPageFinalCutPro());
			}
			openFinalCutPro++;
        }

        private async void SearchFinalCutPro(object sender, EventArgs args)
        {
			if (openFinalCutPro == 0)
			{
				openFinalCutPro++;
				await Navigation.PushAsync(new SearchPageFinalCutPro());
			}
			openFinalCutPro++;
        }

        private async void CategoryFinalCutPro(object sender, EventArgs args)
        {
			if (openFinalCutPro == 0)
			{
				openFinalCutPro++;
				await Navigation.PushAsync(new CategoryN1PageFinalCutPro());
			}
			openFinalCutPro++;
        }

        private async void ProgressFinalCutPro(object sender, EventArgs args)
        {
			if (openFinalCutPro == 0)
			{
				openFinalCutPro++;
				// Like the language, settings and information handlers, this one increments only
				// inside the guard, so the counter stays at 1 after a push. The guard works the
				// same either way.
				await Navigation.PushAsync(new ProgressPageFinalCutPro());
			}
        }

        private async void ManagementFinalCutPro(object sender, EventArgs args)
        {
			if (openFinalCutPro == 0)
			{
				openFinalCutPro++;
				await Navigation.PushAsync(new ManagementPageFinalCutPro());
			}
			openFinalCutPro++;
        }

        private async void LanguageFinalCutPro(object sender, EventArgs args)
        {
			if (openFinalCutPro == 0)
			{
				openFinalCutPro++;
				await Navigation.PushAsync(new LanguagePageFinalCutPro());
			}
        }

        private async void SettingsFinalCutPro(object sender, EventArgs args)
        {
			if (openFinalCutPro == 0)
			{
				openFinalCutPro++;
				await Navigation.PushAsync(new SettingsPageFinalCutPro());
			}
        }

        private async void InformationFinalCutPro(object sender, EventArgs args)
        {
			if (openFinalCutPro == 0)
			{
				openFinalCutPro++;
				await Navigation.PushAsync(new InformationPageFinalCutPro());
			}
        }
    }
}
