/*
 * Shows one flashcard at a time from a list handed in by the caller. The question appears
 * HTML-decoded, and the answer label starts as a prompt that becomes the decoded answer when
 * tapped. Previous and Next may first await an interstitial ad, then move the index with
 * wraparound at both ends and redraw through setQaAFinalCutPro. When the page is built with the
 * add flag, every move first appends newly translated, not yet used rows from one of five tables
 * and marks them used in the database. A bindable IsSomethingVisible flag drives the banner and is
 * refreshed on a 10-second timer.
 */
using FinalCutPro.DataContext;
using FinalCutPro.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using Xamarin.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;

namespace FinalCutPro
{
    public partial class LearnFlashcardPageFinalCutPro : ContentPage, INotifyPropertyChanged
    {
        #region Variable
        /// <summary>
        /// The cards shown, read by index; because the reference is stored, rows appended while
        /// adding go into the same list the caller passed in.
        /// </summary>
        private List<IQaALanguageFinalCutPro> collectionFinalCutPro;
        /// <summary>
        /// Position of the shown card; min stays 0 and max is Count - 1, recomputed in
        /// setQaAFinalCutPro after the list may have grown.
        /// </summary>
        private int currentIndexFinalCutPro = 0;
        private int minIndexFinalCutPro = 0;
        private int maxIndexFinalCutPro = 0;
        /// <summary>
        /// When true, each move pulls newly translated rows into the list before the card is drawn.
        /// </summary>
        private bool addToCollectionFinalCutPro = false;
        /// <summary>
        /// Chooses the table addTranslateCollectionFinalCutPro reads, 1 to 5; any other value adds
        /// nothing.
        /// </summary>
        private int numberCollectionFinalCutPro = 0;
        AppDbContext _contextFinalCutPro = null;
        private int tappedCount = 0;
        #endregion Variable

        #region IndependentVariable
        private bool _isSomethingVisible;
        // Raised on each appearance and disappearance. A banner re-check runs only while this still
        // holds the value it started with.
        int bannerCheckFinalCutPro;

        /// <summary>
        /// Bound from XAML once BindingContext is the page; the setter raises the notification on
        /// every set, even when the value is unchanged.
        /// </summary>
        public bool IsSomethingVisible
        {
            get { return _isSomethingVisible; }
            set
            {
                _isSomethingVisible = value;
                RaisePropertyChanged("IsSomethingVisible");
            }
        }
        /// <summary>
        /// Because the class lists INotifyPropertyChanged again, the interface maps to this event
        /// rather than the inherited one, so bindings that subscribe through the interface get the
        /// notifications raised here.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            // Copying to a local keeps the null check and the call on the same delegate if a
            // subscriber detaches in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion IndependentVariable
        /// <summary>
        /// InitializeComponent must run first so the named labels and buttons exist; OnAppearing1
        /// is then called directly, so the banner setup, timer and first card all run once here.
        /// </summary>
        public LearnFlashcardPageFinalCutPro(List<IQaALanguageFinalCutPro> collectionFinalCutPro, int numberCollectionFinalCutPro, bool addToCollectionFinalCutPro)
        {
            InitializeComponent();
            this.collectionFinalCutPro = collectionFinalCutPro;
            this.addToCollectionFinalCutPro = addToCollectionFinalCutPro;
            this.numberCollectionFinalCutPro = numberCollectionFinalCutPro;
            Title = App.LanguageMenuApp123FinalCutPro.MenuLearn123FinalCutPro;
            btNext2FinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.ButtonNext123FinalCutPro;
            btPrev2FinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.ButtonPrev123FinalCutPro;
            OnAppearing1();
        }
        protected void OnAppearing1()
        {
            // With the app-wide flag set, the banner stays hidden and no timer starts.
            if (App.showBanner == true)
            {
                Device.BeginInvokeOnMainThread(() => { IsSomethingVisible = false; });
                this.BindingContext = this;
            }
            else
            {
                _contextFinalCutPro = App.GetContextFinalCutPro();
                // Only the first Management row counts: Take(1) then SingleOrDefault yields that
                // row or null, so the table needs at least one row. A BannerTimer of 300 or less
                // shows the banner; 300 shows it, 301 hides it.
                bool showBanner = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer <= 300;
                Device.BeginInvokeOnMainThread(() => { IsSomethingVisible = showBanner; });
                this.BindingContext = this;
                _contextFinalCutPro.SaveChanges();


                // The timer keeps its own copy of the counter: if the field was 0 it becomes 1 and
                // 1 is captured; after OnDisappearing the field is 2 and the copies differ.
                int bannerCheck = ++bannerCheckFinalCutPro;
                Task.Run(async () =>
                {
                    // This is rescheduled every 10 seconds until the page disappears.
                    Device.StartTimer(TimeSpan.FromSeconds(10), () =>
                    {
                        Console.WriteLine(" 10 SECOND INTERVAL: " + _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer.ToString());
                        _contextFinalCutPro = App.GetContextFinalCutPro();
                        showBanner = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer <= 300;
                        Device.BeginInvokeOnMainThread(() => { IsSomethingVisible = showBanner; });
                        _contextFinalCutPro.SaveChanges();
                        this.BindingContext = this;
                        // Returning true keeps the timer running; once the counter has moved on,
                        // this returns false and the timer stops.
                        return bannerCheck == bannerCheckFinalCutPro;
                    });


                });
            }

            minIndexFinalCutPro = 0;
            currentIndexFinalCutPro = 0;
            // The list must hold at least one card, since index 0 is read below; with 5 cards max
            // is 4 and the counter reads 1/5.
            maxIndexFinalCutPro = collectionFinalCutPro.Count - 1;

            _contextFinalCutPro = App.GetContextFinalCutPro();
            SettingsLayout123FinalCutPro settings = _contextFinalCutPro.SettingsLayout123FinalCutPro.ToList().Take(1).ToList().Take(1).SingleOrDefault();
            _contextFinalCutPro.SaveChanges();
            lblRow1FinalCutPro.FontSize = 15;
            lblRow2FinalCutPro.FontSize = 15;
            lblCounter2FinalCutPro.Text = (currentIndexFinalCutPro + 1) + "/" + (maxIndexFinalCutPro + 1);
            lblRow1FinalCutPro.Text = HttpUtility.HtmlDecode(collectionFinalCutPro[currentIndexFinalCutPro].QuestionFinalCutPro);
            // The answer stays behind a localized prompt until the label is tapped.
            lblRow2FinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.LabelShowAnswer123FinalCutPro;
            var tapped3 = new TapGestureRecognizer();
            tapped3.Tapped += (s, e) =>
            {
                // Reads currentIndexFinalCutPro when the tap happens, not when the handler was
                // attached.
                lblRow2FinalCutPro.Text = HttpUtility.HtmlDecode(collectionFinalCutPro[currentIndexFinalCutPro].AnswerFinalCutPro);
            };
            lblRow2FinalCutPro.GestureRecognizers.Add(tapped3);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Changes the counter the banner timer captured, so its next tick stops it.
            bannerCheckFinalCutPro++;
        }

        private async void OnButtonClicked(object sender, EventArgs args)
        {
            System.Console.WriteLine("----------------CLICK----------------");

        }
        private void SwipeLeftFinalCutPro()
        {
            // Steps back, wrapping from the first card to the last: with max 4, index 0 becomes 4
            // and index 3 becomes 2.
            currentIndexFinalCutPro = currentIndexFinalCutPro != 0 ? --currentIndexFinalCutPro : maxIndexFinalCutPro;
            if (addToCollectionFinalCutPro)
            {
                addTranslateCollectionFinalCutPro();
            }
            setQaAFinalCutPro(currentIndexFinalCutPro);
        }
        private void SwipeRightFinalCutPro()
        {
            // Steps forward, wrapping to 0 with the max from before any rows are appended: 3 cards
            // at index 2 wrap to 0, then 2 appended rows make the counter read 1/5.
            currentIndexFinalCutPro = currentIndexFinalCutPro != maxIndexFinalCutPro ? ++currentIndexFinalCutPro : minIndexFinalCutPro;
            if (addToCollectionFinalCutPro)
            {
                addTranslateCollectionFinalCutPro();
            }
            setQaAFinalCutPro(currentIndexFinalCutPro);
        }
        private async void PreviousCard2FinalCutPro(object sender, EventArgs args)
        {
            // The move waits for the ad Display task to complete, so the card changes only after
            // the ad step.
            if (AppConstantsFinalCutPro.ShowAdsLearnFlashcard == true)
            {
                await DependencyService.Get<Interfaces.IAdmobInterstitialAds>().Display(AppConstantsFinalCutPro.InterstitialAllAdsLearnFlashcard);
            }
            SwipeLeftFinalCutPro();
        }
        private async void NextCard2FinalCutPro(object sender, EventArgs args)
        {
            if (AppConstantsFinalCutPro.ShowAdsLearnFlashcard == true)
            {
                await DependencyService.Get<Interfaces.IAdmobInterstitialAds>().Display(AppConstantsFinalCutPro.InterstitialAllAdsLearnFlashcard);
            }
            SwipeRightFinalCutPro();
        }
        /// <summary>
        /// Draws the card at index, resets the answer to the prompt and recomputes max from the
        /// current Count so appended rows appear in the counter; the new handler captures index, so
        /// a tap reveals that card's answer.
        /// </summary>
        private async void setQaAFinalCutPro(int index)
        {
            lblRow1FinalCutPro.Text = HttpUtility.HtmlDecode(collectionFinalCutPro[index].QuestionFinalCutPro);
            lblRow2FinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.LabelShowAnswer123FinalCutPro;
            maxIndexFinalCutPro = collectionFinalCutPro.Count - 1;
            TapGestureRecognizer tapped3 = new TapGestureRecognizer();
            tapped3.Tapped += (s, e) =>
            {
                lblRow2FinalCutPro.Text = HttpUtility.HtmlDecode(collectionFinalCutPro[index].AnswerFinalCutPro);
            };
            lblRow2FinalCutPro.GestureRecognizers.Add(tapped3);
            lblCounter2FinalCutPro.Text = (currentIndexFinalCutPro + 1) + "/" + (maxIndexFinalCutPro + 1);
        }
        /// <summary>
        /// Picks a table by numberCollectionFinalCutPro, appends its rows that are translated but
        /// not yet first-used to the shown list, then marks them first-used and saves, so later
        /// moves do not append the same rows again.
        /// </summary>
        private async void addTranslateCollectionFinalCutPro()
        {
            _contextFinalCutPro = App.GetContextFinalCutPro();
            if (numberCollectionFinalCutPro == 1)
            {
                collectionFinalCutPro.AddRange(_contextFinalCutPro.QaALanguageEngSystemFinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).Cast<IQaALanguageFinalCutPro>().ToList());
                // A second query with the same filter finds the rows to flag; the flags reach the
                // database only through the SaveChanges at the end.
                _contextFinalCutPro.QaALanguageEngSystemFinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => x.FirstUsedFinalCutPro = true);
            }
            else if (numberCollectionFinalCutPro == 2)
            {
                collectionFinalCutPro.AddRange(_contextFinalCutPro.QaALanguageSystem2FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).Cast<IQaALanguageFinalCutPro>().ToList());
                _contextFinalCutPro.QaALanguageSystem2FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => x.FirstUsedFinalCutPro = true);
            }
            else if (numberCollectionFinalCutPro == 3)
            {
                collectionFinalCutPro.AddRange(_contextFinalCutPro.QaALanguageSystem3FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).Cast<IQaALanguageFinalCutPro>().ToList());
                _contextFinalCutPro.QaALanguageSystem3FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => x.FirstUsedFinalCutPro = true);
            }
            else if (numberCollectionFinalCutPro == 4)
            {
                collectionFinalCutPro.AddRange(_contextFinalCutPro.QaALanguageSystem4FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).Cast<IQaALanguageFinalCutPro>().ToList());
                _contextFinalCutPro.QaALanguageSystem4FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => x.FirstUsedFinalCutPro = true);
            }
            else if (numberCollectionFinalCutPro == 5)
            {
                collectionFinalCutPro.AddRange(_contextFinalCutPro.QaALanguageSystem5FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).Cast<IQaALanguageFinalCutPro>().ToList());
                _contextFinalCutPro.QaALanguageSystem5FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => x.FirstUsedFinalCutPro = true);
            }
            // Runs for every collection number, including values outside 1 to 5 where nothing was
            // changed.
            _contextFinalCutPro.SaveChanges();
        }
    }
}
