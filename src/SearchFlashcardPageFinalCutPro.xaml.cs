/*
 * Shows one question-and-answer card at a time from a list passed to the constructor, starting at
 * the card whose question matches the given item. Previous and Next wrap around the ends of the
 * list. setQaAFinalCutPro fills the labels and the counter, and when
 * AppConstantsFinalCutPro.ShowAdsSearchFlashcard is set it first awaits an interstitial ad.
 * OnAppearing drives the bound IsSomethingVisible flag from the first Management123FinalCutPro row
 * and rechecks it every ten seconds until the page disappears or appears again.
 */
using FinalCutPro.DataContext;
using FinalCutPro.Entity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Web;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FinalCutPro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchFlashcardPageFinalCutPro : ContentPage, INotifyPropertyChanged
    {
        /// <summary>
        /// Reassigned from App.GetContextFinalCutPro() in the constructor, in OnAppearing and on
        /// every timer tick.
        /// </summary>
        AppDbContext _contextFinalCutPro;
        int currentIndexFinalCutPro = 0;
        int minIndexFinalCutPro = 0;
        /// <summary>
        /// Stays 0 until setQaAFinalCutPro sets it to the last index of the collection; both
        /// navigation handlers read it to decide where to wrap.
        /// </summary>
        int maxIndexFinalCutPro;

        public bool IsSomethingVisible
        {
            get => _isSomethingVisible;
            set
            {
                _isSomethingVisible = value;
                RaisePropertyChanged(nameof(IsSomethingVisible));
            }
        }

        bool _isSomethingVisible;
        // Raised on each appearance and disappearance. A banner re-check runs only while this still
        // holds the value it started with.
        int bannerCheckFinalCutPro;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the handler to a local first, so an unsubscribe between the null check and the
        /// call cannot leave a null delegate.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected override void OnAppearing()
        {
            // With App.showBanner set, the banner is hidden and no timer is started.
            if (App.showBanner)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsSomethingVisible = false;
                });

                BindingContext = this;
            }
            else
            {
                _contextFinalCutPro = App.GetContextFinalCutPro();
                // Reads only the first row, and the banner shows when BannerTimer is at most 300:
                // for example, 250 shows it and 301 hides it.
                bool showBanner = _contextFinalCutPro.Management123FinalCutPro.ToList().
                    Take(1).SingleOrDefault().BannerTimer <= 300;

                Device.BeginInvokeOnMainThread(() =>
                {
                    IsSomethingVisible = showBanner;
                });

                BindingContext = this;

                _contextFinalCutPro.SaveChanges();
                // Takes this appearance's token. A later OnAppearing or OnDisappearing increments
                // the field, so the callback below sees a mismatch, returns false and stops
                // Device.StartTimer.
                int bannerCheck = ++bannerCheckFinalCutPro;
                Task.Run(async () =>
                {
                    Device.StartTimer(TimeSpan.FromSeconds(10), () =>
                    {
                        Console.WriteLine(" 10 SECOND INTERVAL: "+ _contextFinalCutPro.Management123FinalCutPro.ToList().
                        Take(1).SingleOrDefault().BannerTimer.ToString());
                        // Each tick reloads the context and the first row, then posts the new flag
                        // to the main thread.
                        _contextFinalCutPro = App.GetContextFinalCutPro();
                        showBanner = _contextFinalCutPro.Management123FinalCutPro.ToList().
                        Take(1).SingleOrDefault().BannerTimer <= 300;

                        Device.BeginInvokeOnMainThread(() =>
                        {
                            IsSomethingVisible = showBanner;
                        });
                        _contextFinalCutPro.SaveChanges();
                        BindingContext = this;

                        // The ten-second recheck repeats until the page disappears or appears again.
                        return bannerCheck == bannerCheckFinalCutPro;

                    });
                });
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Invalidates the token held by a running ten-second timer, so its next tick returns
            // false and the timer stops.
            bannerCheckFinalCutPro++;
        }

        /// <summary>
        /// Only writes a marker line to the console.
        /// </summary>
        private async void OnButtonClicked(object sender, EventArgs args)
        {
            Console.WriteLine("----------------CLICK----------------");
        }
        List<IQaALanguageFinalCutPro> collectionFinalCutPro = new List<IQaALanguageFinalCutPro>();
        /// <summary>
        /// myItemFinalCutPro must equal the QuestionFinalCutPro of some card, because both the
        /// selected-card lookup and the FindIndex result depend on that match.
        /// </summary>
        public SearchFlashcardPageFinalCutPro(List<IQaALanguageFinalCutPro> collectionFinalCutPro, object myItemFinalCutPro)
        {
            InitializeComponent();
            Title = App.LanguageMenuApp123FinalCutPro.MenuSearch123FinalCutPro;
            _contextFinalCutPro = App.GetContextFinalCutPro();
            this.collectionFinalCutPro = collectionFinalCutPro;
            var layoutFinalCutPro = _contextFinalCutPro.SettingsLayout123FinalCutPro.ToList().
                Take(1).SingleOrDefault();
            _contextFinalCutPro.SaveChanges();
            var myItemSelectedFinalCutPro = collectionFinalCutPro.Where(x => x.QuestionFinalCutPro == myItemFinalCutPro).
                ToList().Take(1).SingleOrDefault();
            currentIndexFinalCutPro = collectionFinalCutPro.FindIndex(x => x.QuestionFinalCutPro == myItemFinalCutPro);
            setQaAFinalCutPro(currentIndexFinalCutPro);

            // Writing the labels here shows the card at once, even while setQaAFinalCutPro is
            // still awaiting an ad.
            lblRow1FinalCutPro.Text = HttpUtility.HtmlDecode(myItemSelectedFinalCutPro.QuestionFinalCutPro);
            lblRow2FinalCutPro.Text = HttpUtility.HtmlDecode(myItemSelectedFinalCutPro.AnswerFinalCutPro);

            btNext2FinalCutPro.FontSize = 10;
            btPrev2FinalCutPro.FontSize = 10;

            this.btNext2FinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.ButtonNext123FinalCutPro;
            this.btPrev2FinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.ButtonPrev123FinalCutPro;
        }
        private async void PreviousCard2FinalCutPro(object sender, EventArgs args)
        {
            // Steps back one card and wraps from first to last: with 5 cards, index 0 becomes
            // maxIndexFinalCutPro, which is 4.
            currentIndexFinalCutPro = (currentIndexFinalCutPro != 0) ?
            currentIndexFinalCutPro -= 1 : currentIndexFinalCutPro = maxIndexFinalCutPro;
            setQaAFinalCutPro(currentIndexFinalCutPro);
        }
        /// <summary>
        /// Because this method is async void, callers resume at its first await. When an ad is
        /// shown, the labels, maxIndexFinalCutPro and the counter change only after inter.Display
        /// completes.
        /// </summary>
        private async void setQaAFinalCutPro(int indexFinalCutPro)
        {
            if (AppConstantsFinalCutPro.ShowAdsSearchFlashcard)
            {
                var inter = DependencyService.Get<Interfaces.IAdmobInterstitialAds>();
                await inter.Display(AppConstantsFinalCutPro.InterstitialAllAdsSearchFlashcard);
            }

            lblRow1FinalCutPro.Text = HttpUtility.HtmlDecode(collectionFinalCutPro[indexFinalCutPro].QuestionFinalCutPro);
            lblRow2FinalCutPro.Text = HttpUtility.HtmlDecode(collectionFinalCutPro[indexFinalCutPro].AnswerFinalCutPro);

            // Recomputed on every call, so a collection of 5 cards gives 4.
            maxIndexFinalCutPro = collectionFinalCutPro.Count - 1;
            // Uses the currentIndexFinalCutPro field rather than the parameter; every caller
            // passes that field. For example, index 2 of 5 cards shows "3/5".
            lblCounter2FinalCutPro.Text = (currentIndexFinalCutPro + 1).ToString() + "/" + (maxIndexFinalCutPro + 1).ToString();
        }
        private async void NextCard2FinalCutPro(object sender, EventArgs args)
        {
            // Advances one card and wraps from last to minIndexFinalCutPro: with 5 cards, index 4
            // becomes 0.
            currentIndexFinalCutPro = (currentIndexFinalCutPro != maxIndexFinalCutPro) ?
            currentIndexFinalCutPro += 1 : currentIndexFinalCutPro = minIndexFinalCutPro;
            setQaAFinalCutPro(currentIndexFinalCutPro);
        }
    }
}
