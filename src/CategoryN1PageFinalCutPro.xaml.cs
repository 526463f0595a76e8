/*
 * Builds, each time the page appears, a list of categories, each showing how many translated
 * question-answer items of the selected language set it holds, and ends the list with one entry
 * for the user's own collection. OnAppearing reads the first Management123 row and the first
 * ListTableSystem123 row, matches the selected language ID against the five set IDs, and then
 * loads that set, its status value and its collection number 1 to 5. It also sets banner
 * visibility and, when App.showBanner is false, starts a timer that rechecks it. Tapping a row may
 * first ask a yes/no question when the status is 2, and then pushes CategoryN1ListPageFinalCutPro
 * with the row's items, the collection number and the answer.
 */
using FinalCutPro.DataContext;
using FinalCutPro.Entity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FinalCutPro
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class CategoryN1PageFinalCutPro : ContentPage, INotifyPropertyChanged
    {
        /// <summary>
        /// Rebuilt from scratch in every OnAppearing and bound as the list's ItemsSource.
        /// </summary>
        private List<ProductFinalCutPro> productArrayListFinalCutPro;
        private AppDbContext _contextFinalCutPro;
        /// <summary>
        /// Status copied from the ListTableSystem123 row for the matched language; a value of 2
        /// makes a tap ask a question before opening the list.
        /// </summary>
        private int statusFinalCutPro;

        /// <summary>
        /// Tap counter, set to 0 in OnAppearing and incremented by lvItemTapped.
        /// </summary>
        private short openFinalCutPro;
        public CategoryN1PageFinalCutPro()
        {
            InitializeComponent();
            this.Title = App.LanguageMenuApp123FinalCutPro.MenuCategory1_123FinalCutPro;
        }

        /// <summary>
        /// navigacija nazad na pocetnu
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // Replaces the whole main page instead of popping the navigation stack; returning true
            // marks the back press as handled, so the default back navigation does not also run.
            Application.Current.MainPage = new MainPageFinalCutPro();
            return true;
        }

        private async void OnButtonClicked(object sender, EventArgs args)
        {
            Console.WriteLine("----------------CLICK----------------");
        }

        #region VISIBLE PURCHASED
        private bool _isSomethingVisible;
        // Raised on each appearance and disappearance. A banner re-check runs only while this still
        // holds the value it started with.
        int bannerCheckFinalCutPro;
        public bool IsSomethingVisible
        {
            set
            {
                _isSomethingVisible = value;
                RaisePropertyChanged("IsSomethingVisible");
            }

            get
            {
                return _isSomethingVisible;
            }
        }
        #endregion

        /// <summary>
        /// The class lists INotifyPropertyChanged again, so the interface maps to this event, and
        /// RaisePropertyChanged notifies listeners that subscribe through the interface.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            // Copying to a local means the null check and the call use the same delegate even if a
            // handler is removed in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        List<IQaALanguageFinalCutPro> result1FinalCutPro = new List<IQaALanguageFinalCutPro>();
        List<ListCategorySystemFinalCutPro> categoriesFinalCutPro = new List<ListCategorySystemFinalCutPro>();
        /// <summary>
        /// Collection number 1 to 5 for the matched language set, passed on to the list page; it
        /// keeps its last value when no set matches.
        /// </summary>
        private int numberCollectionFinalCutPro = 1;
        protected override void OnAppearing()
        {
            if (App.showBanner)
            {
                // With App.showBanner true, the banner is hidden and no re-check timer starts.
                Device.BeginInvokeOnMainThread(() => this.IsSomethingVisible = false);
                this.BindingContext = this;

            }
            else
            {
                #region SHOW BANNER
                _contextFinalCutPro = App.GetContextFinalCutPro();
                // Banner shows while the first Management123 row has a BannerTimer of 300 or less,
                // e.g. 250 shows it and 301 hides it.
                bool showBanner = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer <= 300;

                Action action = () => this.IsSomethingVisible = showBanner;
                Device.BeginInvokeOnMainThread(action);
                this.BindingContext = this;
                _contextFinalCutPro.SaveChanges();

                int bannerCheck = ++bannerCheckFinalCutPro;
                // The timer is started from a pool thread, so each change to IsSomethingVisible is
                // sent back to the main thread.
                Task.Run(async delegate
                {
                    // This timer fires every 10 seconds until the page disappears or appears
                    // again. Each tick reads BannerTimer again through App.GetContextFinalCutPro()
                    // so that changes made elsewhere reach the banner.
                    Device.StartTimer(TimeSpan.FromSeconds(10), () =>
                    {
                        Console.WriteLine(" 10 SECOND INTERVAL: " + _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer.ToString());

                        _contextFinalCutPro = App.GetContextFinalCutPro();
                        showBanner = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer <= 300;
                        Device.BeginInvokeOnMainThread(() => this.IsSomethingVisible = showBanner);

                        _contextFinalCutPro.SaveChanges();
                        this.BindingContext = this;

                        // Returning false stops the timer. Example: appearing sets the counter to
                        // 1 and this tick captured 1; disappearing raises it to 2, so the next
                        // tick sees 1 != 2 and ends.
                        return bannerCheck == bannerCheckFinalCutPro;
                    });
                });
                #endregion
            }

            // Re-enables the first tap each time the page shows again.
            openFinalCutPro = 0;


            _contextFinalCutPro = App.GetContextFinalCutPro();
            categoriesFinalCutPro = _contextFinalCutPro.ListCategorySystemFinalCutPro.AsQueryable().ToList();
            _contextFinalCutPro.SaveChanges();

            productArrayListFinalCutPro = new List<ProductFinalCutPro>();
            int i = 1;

            _contextFinalCutPro = App.GetContextFinalCutPro();
            // Only the first row is used; its selected language ID decides which of the five sets
            // below is loaded.
            Management123FinalCutPro row35 =
                _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault();
            _contextFinalCutPro.SaveChanges();

            _contextFinalCutPro = App.GetContextFinalCutPro();
            ListTableSystem123FinalCutPro languageSystemFlashcard123FinalCutPro =
                _contextFinalCutPro.ListTableSystem123FinalCutPro.ToList().Take(1).SingleOrDefault();
            _contextFinalCutPro.SaveChanges();

            //ENG
            if (row35.IDSelectedLanguageFlashcard123FinalCutPro ==
                languageSystemFlashcard123FinalCutPro.IDENGQaA1FinalCutPro)
            {
                result1FinalCutPro = _contextFinalCutPro.QaALanguageEngSystemFinalCutPro.AsQueryable()
                    .Where(x => x.TranslatedFinalCutPro == true).ToList().Cast<IQaALanguageFinalCutPro>().ToList();

                #region FRESH
                // Marks every translated item that is not yet first-used. The flags are set on
                // objects loaded through the same context that is saved after the five checks.
                _contextFinalCutPro.QaALanguageEngSystemFinalCutPro.AsQueryable().Where(x =>
                    x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x =>
                {
                    x.FirstUsedFinalCutPro = true;
                });
                #endregion

                statusFinalCutPro = languageSystemFlashcard123FinalCutPro.ID1StatusFinalCutPro;
                numberCollectionFinalCutPro = 1;
            }

            //system2
            if (row35.IDSelectedLanguageFlashcard123FinalCutPro ==
                languageSystemFlashcard123FinalCutPro.IDLanguageQaA2FinalCutPro)
            {
                result1FinalCutPro = _contextFinalCutPro.QaALanguageSystem2FinalCutPro.AsQueryable()
                    .Where(x => x.TranslatedFinalCutPro == true).ToList().Cast<IQaALanguageFinalCutPro>().ToList();

                #region FRESH
                _contextFinalCutPro.QaALanguageSystem2FinalCutPro.AsQueryable().Where(x =>
                    x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x =>
                {
                    x.FirstUsedFinalCutPro = true;
                });
                #endregion

                statusFinalCutPro = languageSystemFlashcard123FinalCutPro.ID2StatusFinalCutPro;
                numberCollectionFinalCutPro = 2;
            }

            //system3
            if (row35.IDSelectedLanguageFlashcard123FinalCutPro ==
                languageSystemFlashcard123FinalCutPro.IDLanguageQaA3FinalCutPro)
            {
                result1FinalCutPro = _contextFinalCutPro.QaALanguageSystem3FinalCutPro.AsQueryable()
                    .Where(x => x.TranslatedFinalCutPro == true).ToList().Cast<IQaALanguageFinalCutPro>().ToList();

                #region FRESH
                _contextFinalCutPro.QaALanguageSystem3FinalCutPro.AsQueryable().Where(x =>
                    x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x =>
                {
                    x.FirstUsedFinalCutPro = true;
                });
                #endregion

                statusFinalCutPro = languageSystemFlashcard123FinalCutPro.ID3StatusFinalCutPro;
                numberCollectionFinalCutPro = 3;
            }

            //system4
            if (row35.IDSelectedLanguageFlashcard123FinalCutPro ==
                languageSystemFlashcard123FinalCutPro.IDLanguageQaA4FinalCutPro)
            {
                result1FinalCutPro = _contextFinalCutPro.QaALanguageSystem4FinalCutPro.AsQueryable()
                    .Where(x => x.TranslatedFinalCutPro == true).ToList().Cast<IQaALanguageFinalCutPro>().ToList();

                #region FRESH
                _contextFinalCutPro.QaALanguageSystem4FinalCutPro.AsQueryable().Where(x =>
                    x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x =>
                {
                    x.FirstUsedFinalCutPro = true;
                });
                #endregion

                statusFinalCutPro = languageSystemFlashcard123FinalCutPro.ID4StatusFinalCutPro;
                numberCollectionFinalCutPro = 4;
            }

            //system5
            if (row35.IDSelectedLanguageFlashcard123FinalCutPro ==
                languageSystemFlashcard123FinalCutPro.IDLanguageQaA5FinalCutPro)
            {
                result1FinalCutPro = _contextFinalCutPro.QaALanguageSystem5FinalCutPro.AsQueryable()
                    .Where(x => x.TranslatedFinalCutPro == true).ToList().Cast<IQaALanguageFinalCutPro>().ToList();

                #region FRESH
                _contextFinalCutPro.QaALanguageSystem5FinalCutPro.AsQueryable().Where(x =>
                    x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x =>
                {
                    x.FirstUsedFinalCutPro = true;
                });
                #endregion

                statusFinalCutPro = languageSystemFlashcard123FinalCutPro.ID5StatusFinalCutPro;
                numberCollectionFinalCutPro = 5;
            }
            // One save after the five checks, on the context used for the matched set.
            _contextFinalCutPro.SaveChanges();

            foreach (var itemFinalCutPro in categoriesFinalCutPro)
            {
                // Filters the chosen set by matching the item's category text to the category
                // name, so each category row holds only its own items.
                var result11FinalCutPro = result1FinalCutPro.AsQueryable()
                    .Where(x => x.CategoryFinalCutPro ==
                                itemFinalCutPro.NameFinalCutPro && x.TranslatedFinalCutPro == true).ToList();

                var txt1FinalCutPro = App.LanguageMenuApp123FinalCutPro.LabelQuantity123FinalCutPro + ": ";
                // Ids run from 1 in category order; the user collection entry added below takes
                // the next number.
                productArrayListFinalCutPro.Add(new ProductFinalCutPro()
                {
                    IdFinalCutPro = i++,
                    NameFinalCutPro = txt1FinalCutPro + result11FinalCutPro.Count.ToString().PadRight(9 - result11FinalCutPro.Count.ToString().Length) + "| " + itemFinalCutPro.NameFinalCutPro,
                    CollectionFinalCutPro = new List<IQaALanguageFinalCutPro>(result11FinalCutPro)
                });

            }

            // The user collection takes every QaALanguageUser row, with no translation filter and
            // no language choice.
            _contextFinalCutPro = App.GetContextFinalCutPro();
            var result112FinalCutPro = new List<IQaALanguageFinalCutPro>
                (_contextFinalCutPro.QaALanguageUserFinalCutPro.ToList());
            _contextFinalCutPro.SaveChanges();

            var txt2FinalCutPro = App.LanguageMenuApp123FinalCutPro.LabelQuantity123FinalCutPro + ": ";
            // Always appended last, after all category rows.
            productArrayListFinalCutPro.Add(new ProductFinalCutPro()
            {
                IdFinalCutPro = i++,
                NameFinalCutPro = txt2FinalCutPro + result112FinalCutPro.Count.ToString().PadRight(9 - result112FinalCutPro.Count.ToString().Length) + "| " + App.LanguageMenuApp123FinalCutPro.MessageMyCollection123FinalCutPro,
                CollectionFinalCutPro = new List<IQaALanguageFinalCutPro>(result112FinalCutPro)
            });

            // The list is replaced on each appearance, so counts show changes made on other pages.
            searchResultsFinalCutPro.ItemsSource = productArrayListFinalCutPro;


        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Raising the counter makes the running banner timer return false on its next tick.
            bannerCheckFinalCutPro++;
        }

        public async void lvItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Every tap counts before anything is awaited, but OnAppearing resets the counter to
            // 0, so only the first tap after the page appears can open a category. Later taps are
            // ignored until the page shows again, which keeps a second page from being pushed.
            if (openFinalCutPro++ == 0)
            {
                var listView = (ListView)sender;
                // The row comes from the ListView's SelectedItem, not from the tap event
                // arguments.
                var myItemFinalCutPro = (ProductFinalCutPro)listView.SelectedItem;

                #region LOGIC LEARN
                bool delete11111FinalCutPro = false;
                // Only status 2 asks the question; for any other status the list page receives
                // false.
                if (statusFinalCutPro == 2)
                {
                    delete11111FinalCutPro = await DisplayAlert(App.LanguageMenuApp123FinalCutPro.LabelQuestion123FinalCutPro,
                               App.LanguageMenuApp123FinalCutPro.MessageLearn11a123FinalCutPro.Trim(),
                               App.LanguageMenuApp123FinalCutPro.MessageYes123FinalCutPro.Trim(),
                               App.LanguageMenuApp123FinalCutPro.MessageNo123FinalCutPro.Trim());
                }
                #endregion

                // An empty category does not navigate, but the tap is already counted, so later
                // taps stay ignored until the page appears again.
                if (myItemFinalCutPro.CollectionFinalCutPro.Count != 0)
                {
                    await Navigation.PushAsync(new CategoryN1ListPageFinalCutPro(
       myItemFinalCutPro.CollectionFinalCutPro,
        numberCollectionFinalCutPro, delete11111FinalCutPro));
                }
            }

        }
    }
}
