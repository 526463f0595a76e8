/*
 * Shows a list of question-and-answer cards one at a time, stepping forward or back with
 * wraparound and a "position/total" counter. The next and previous handlers move
 * currentIndexFinalCutPro. When addToCollectionFinalCutPro is set, they first append newly
 * translated rows from one of five tables chosen by numberCollectionFinalCutPro. setQaAFinalCutPro
 * then redraws the labels, after an interstitial ad when one is enabled. IsSomethingVisible drives
 * the banner through binding: it is set from the stored BannerTimer on appearance and every 10
 * seconds after, until bannerCheckFinalCutPro changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FinalCutPro.DataContext;
using FinalCutPro.Entity;
using FinalCutPro.Interfaces;
using System.Web;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace FinalCutPro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CategoryN1CardPageFinalCutPro : ContentPage, System.ComponentModel.INotifyPropertyChanged
    {

        /// <summary>
        /// The cards being shown. This is the caller's own list object, so rows appended by the add
        /// step also appear in it.
        /// </summary>
        List<IQaALanguageFinalCutPro> collectionFinalCutPro;
        /// <summary>
        /// Zero-based position of the shown card; the counter displays it plus one.
        /// </summary>
        int currentIndexFinalCutPro;
        int minIndexFinalCutPro = 0;
        /// <summary>
        /// Last valid index. It is recomputed before each counter update because the list can grow
        /// between moves.
        /// </summary>
        int maxIndexFinalCutPro;
        /// <summary>
        /// When true, each move first pulls new translated rows into the list.
        /// </summary>
        bool addToCollectionFinalCutPro;
        /// <summary>
        /// Selects which of five tables the add step reads, from 1 to 5; any other value appends
        /// nothing.
        /// </summary>
        int numberCollectionFinalCutPro;
        AppDbContext _contextFinalCutPro;

        bool _isSomethingVisible;
        // Raised on each appearance and disappearance. A banner re-check runs only while this still
        // holds the value it started with.
        int bannerCheckFinalCutPro;

        /// <summary>
        /// Bound to the banner. The setter raises PropertyChanged on every assignment, even when
        /// the value is unchanged.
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

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this,
                    new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The list must be non-empty and index must lie within it, because Title reads the first
        /// item and the labels read the item at index.
        /// </summary>
        public CategoryN1CardPageFinalCutPro(List<IQaALanguageFinalCutPro> collectionFinalCutPro, int numberCollectionFinalCutPro, int index, bool addToCollectionFinalCutPro)
        {
            InitializeComponent();

            currentIndexFinalCutPro = index;
            this.collectionFinalCutPro = collectionFinalCutPro;
            this.addToCollectionFinalCutPro = addToCollectionFinalCutPro;
            this.numberCollectionFinalCutPro = numberCollectionFinalCutPro;
            maxIndexFinalCutPro = collectionFinalCutPro.Count - 1;

            Title = collectionFinalCutPro.FirstOrDefault().CategoryFinalCutPro;

            btNext2FinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.ButtonNext123FinalCutPro;
            btPrev2FinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.ButtonPrev123FinalCutPro;

            _contextFinalCutPro = App.GetContextFinalCutPro();
            SettingsLayout123FinalCutPro _entitySaveSettingsFinalCutPro = _contextFinalCutPro.SettingsLayout123FinalCutPro.ToList().ToList().Take(1).SingleOrDefault();
            _contextFinalCutPro.SaveChanges();

            btNext2FinalCutPro.FontSize = 10;
            btPrev2FinalCutPro.FontSize = 10;

            maxIndexFinalCutPro = collectionFinalCutPro.Count - 1;
            // For example, index 0 in a list of 12 shows "1/12".
            lblCounter2FinalCutPro.Text = (currentIndexFinalCutPro + 1).ToString() + "/" + (maxIndexFinalCutPro + 1).ToString();

            // Stored text is HTML-decoded, so entities such as &amp; display as characters.
            lblRow1FinalCutPro.Text = HttpUtility.HtmlDecode(collectionFinalCutPro[currentIndexFinalCutPro].QuestionFinalCutPro);
            lblRow2FinalCutPro.Text = HttpUtility.HtmlDecode(collectionFinalCutPro[currentIndexFinalCutPro].AnswerFinalCutPro);
        }


        /// <summary>
        /// When App.showBanner is true, the banner is hidden and no timer starts. Otherwise
        /// visibility follows the database value and is refreshed periodically.
        /// </summary>
        protected override void OnAppearing()
        {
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
                // The banner shows while BannerTimer is at most 300: a value of 250 shows it and
                // 301 hides it.
                bool showBanner = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer <= 300;

                Device.BeginInvokeOnMainThread(() => { IsSomethingVisible = showBanner; });

                BindingContext = this;

                _contextFinalCutPro.SaveChanges();

                // Takes a new generation number. Disappearing or appearing again changes the
                // field, so this timer's callback returns false on its next firing and stops.
                int bannerCheck = ++bannerCheckFinalCutPro;
                System.Threading.Tasks.Task.Run(async () => {

                    // The timer fires every 10 seconds until the page disappears or appears again.
                    // Each firing re-reads BannerTimer from a fresh context.
                    Device.StartTimer(TimeSpan.FromSeconds(10), () =>
                    {



                        System.Console.WriteLine(" 10 SECOND INTERVAL: " + _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer.ToString());
                        _contextFinalCutPro = App.GetContextFinalCutPro();
                        showBanner = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer <= 300;

                        Device.BeginInvokeOnMainThread(() => { IsSomethingVisible = showBanner; });

                        _contextFinalCutPro.SaveChanges();
                        BindingContext = this;
                        // Device.StartTimer keeps repeating only while the callback returns true.
                        return bannerCheck == bannerCheckFinalCutPro;
                    });
                    return;
                });
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Retires the generation captured by the running timer.
            bannerCheckFinalCutPro++;
        }


        async void OnButtonClicked(object sender, EventArgs args)
        {
            Console.WriteLine("----------------CLICK----------------");
        }

        /// <summary>
        /// Steps back, wrapping from the first card to the last: with 5 cards, index 0 becomes 4.
        /// </summary>
        async void PreviousCard2FinalCutPro(object sender, EventArgs args)
        {
            currentIndexFinalCutPro = currentIndexFinalCutPro == 0 ? maxIndexFinalCutPro : --currentIndexFinalCutPro;
            if (addToCollectionFinalCutPro)
            {
                addTranslateCollectionFinalCutPro();
            }

            setQaAFinalCutPro(currentIndexFinalCutPro);
        }

        /// <summary>
        /// When ShowAdsCategory is set, the ad's Display task is awaited before the labels change.
        /// The counter uses the field currentIndexFinalCutPro rather than the parameter, so both
        /// must match.
        /// </summary>
        async void setQaAFinalCutPro(int indexFinalCutPro)
        {
            if (AppConstantsFinalCutPro.ShowAdsCategory)
            {
                await DependencyService.Get<IAdmobInterstitialAds>(DependencyFetchTarget.GlobalInstance).Display(AppConstantsFinalCutPro.InterstitialAllAdsCategory);
            }

            lblRow1FinalCutPro.Text = HttpUtility.HtmlDecode(collectionFinalCutPro[indexFinalCutPro].QuestionFinalCutPro);
            lblRow2FinalCutPro.Text = HttpUtility.HtmlDecode(collectionFinalCutPro[indexFinalCutPro].AnswerFinalCutPro);

            maxIndexFinalCutPro = collectionFinalCutPro.Count - 1;
            lblCounter2FinalCutPro.Text = (currentIndexFinalCutPro + 1).ToString() + "/" + (maxIndexFinalCutPro + 1).ToString();
        }

        /// <summary>
        /// Steps forward, wrapping from the last card to minIndexFinalCutPro: with 5 cards, index 4
        /// becomes 0.
        /// </summary>
        async void NextCard2FinalCutPro(object sender, EventArgs args)
        {
            currentIndexFinalCutPro = currentIndexFinalCutPro == maxIndexFinalCutPro ? minIndexFinalCutPro : ++currentIndexFinalCutPro;

            if (addToCollectionFinalCutPro)
            {
                addTranslateCollectionFinalCutPro();
            }

            setQaAFinalCutPro(currentIndexFinalCutPro);
        }

        /// <summary>
        /// Appends rows with Translated true and FirstUsed false from the chosen table. A second
        /// query then sets FirstUsed on the matching rows, and the final save stores the flags so
        /// later calls skip those rows. Appending happens before the caller redraws, so a wrapped
        /// index is computed against the old length.
        /// </summary>
        async void addTranslateCollectionFinalCutPro()
        {
            _contextFinalCutPro = App.GetContextFinalCutPro();
            if (numberCollectionFinalCutPro == 1)
            {
                collectionFinalCutPro.AddRange(_contextFinalCutPro.QaALanguageEngSystemFinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).Cast<IQaALanguageFinalCutPro>().ToList());

                _contextFinalCutPro.QaALanguageEngSystemFinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => { x.FirstUsedFinalCutPro = true; });
            }
            else if (numberCollectionFinalCutPro == 2)
            {
                collectionFinalCutPro.AddRange(_contextFinalCutPro.QaALanguageSystem2FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).Cast<IQaALanguageFinalCutPro>().ToList());

                _contextFinalCutPro.QaALanguageSystem2FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => { x.FirstUsedFinalCutPro = true; });
            }
            else if (numberCollectionFinalCutPro == 3)
            {
                collectionFinalCutPro.AddRange(_contextFinalCutPro.QaALanguageSystem3FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).Cast<IQaALanguageFinalCutPro>().ToList());

                _contextFinalCutPro.QaALanguageSystem3FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => { x.FirstUsedFinalCutPro = true; });
            }
            else if (numberCollectionFinalCutPro == 4)
            {
                collectionFinalCutPro.AddRange(_contextFinalCutPro.QaALanguageSystem4FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).Cast<IQaALanguageFinalCutPro>().ToList());

                _contextFinalCutPro.QaALanguageSystem4FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => { x.FirstUsedFinalCutPro = true; });
            }
            else if (numberCollectionFinalCutPro == 5)
            {
                collectionFinalCutPro.AddRange(_contextFinalCutPro.QaALanguageSystem5FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).Cast<IQaALanguageFinalCutPro>().ToList());

                _contextFinalCutPro.QaALanguageSystem5FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => { x.FirstUsedFinalCutPro = true; });
            }

            // Persists the FirstUsed flags set on the tracked rows above; it runs even when no
            // table branch matched.
            _contextFinalCutPro.SaveChanges();
        }
    }
}
