/*
 * Builds a study-selection page from the database. It loads the question-and-answer items of the
 * selected flashcard language and all user items, sorts each category's items into four buckets by
 * their LastTime123FinalCutPro, and shows per category one bold header row and four bucket rows,
 * each with a checkbox. OnAppearing sets banner visibility from the stored BannerTimer and keeps
 * re-reading it every 10 seconds, then calls maine to rebuild the grid. The grid's children are
 * added as label/checkbox pairs at five rows per category. Both the header checkbox handler and
 * LoadCollectionFinalCutPro find checkboxes by child index from that layout, and
 * LoadCollectionFinalCutPro opens the flashcard page with the items of every checked bucket.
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
    public partial class LearnPageFinalCutPro : ContentPage ,INotifyPropertyChanged
    {
        /// <summary>
        /// Translated items of the matched language table followed by all user items; maine
        /// replaces it on every run.
        /// </summary>
        List<IQaALanguageFinalCutPro> result1FinalCutPro = new List<IQaALanguageFinalCutPro>();
        /// <summary>
        /// Five entries per category in grid order, the header then the four bucket rows; the list
        /// index equals the grid row and IdFinalCutPro is that index plus one.
        /// </summary>
        List<ProductFinalCutPro> productArrayListFinalCutPro;
        List<ListCategorySystemFinalCutPro> categoriesFinalCutPro = new List<ListCategorySystemFinalCutPro>();
        private AppDbContext _contextFinalCutPro;
        /// <summary>
        /// numberCollectionFinalCutPro is 1 to 5 for the matched language table and
        /// statusFinalCutPro holds that table's status; both keep their previous values when no
        /// language ID matches.
        /// </summary>
        int numberCollectionFinalCutPro = 1,statusFinalCutPro;
        Management123FinalCutPro management123FinalCutPro;

        private bool _isSomethingVisible;
        // Raised on each appearance and disappearance. A banner re-check runs only while this still
        // holds the value it started with.
        int bannerCheckFinalCutPro;
        /// <summary>
        /// Exposed for binding with the page as its own BindingContext; the setter raises
        /// PropertyChanged even when the value does not change.
        /// </summary>
        public bool IsSomethingVisible
        {
            get
            {
                return _isSomethingVisible;
            }
            set
            {
                _isSomethingVisible = value;
                RaisePropertyChanged("IsSomethingVisible");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies only when at least one handler is attached.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Title and button text come from App's current language menu; the category list is kept
        /// for maine and LoadCollectionFinalCutPro.
        /// </summary>
        public LearnPageFinalCutPro(List<ListCategorySystemFinalCutPro> categoriesFinalCutPro)
        {
            InitializeComponent();
          
            this.Title = App.LanguageMenuApp123FinalCutPro.MenuLearn123FinalCutPro;
            btLoadFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.ButtonLoad123FinalCutPro;
            this.categoriesFinalCutPro = categoriesFinalCutPro;
        }
        protected override void OnAppearing()
        {
            #region banner

            // With App.showBanner set the banner is hidden and no polling timer starts.
            if (App.showBanner)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsSomethingVisible = false;

                });
                this.BindingContext = this;
            }
            else
            {
                _contextFinalCutPro = App.GetContextFinalCutPro();
                // Only the first Management123FinalCutPro row is used; with an empty table
                // management123 is null and reading BannerTimer throws. A BannerTimer of 300 shows
                // the banner, 301 hides it.
                var management123 = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault();
                bool showBanner = management123.BannerTimer <= 300;

                // Visibility changes are posted to the main thread, as the timer callback below
                // does the same from its own pass.
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsSomethingVisible = showBanner;

                });
                this.BindingContext = this;
                _contextFinalCutPro.SaveChanges();

                // Captures this appearance's value of the counter; the callback compares it with
                // the field, so the next appearance or disappearance stops this timer at its
                // following tick.
                int bannerCheck = ++bannerCheckFinalCutPro;
                Task.Run(() =>
                {
                    // The callback repeats every 10 seconds until the page disappears or appears
                    // again. Each pass opens a fresh context to read the current BannerTimer.
                    Device.StartTimer(TimeSpan.FromSeconds(10), () =>
                    {

                        // Logs the value through the context left by the previous pass, before a
                        // fresh context replaces it.
                        System.Console.WriteLine($" 10 SECOND INTERVAL: {_contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer.ToString() }");
                        _contextFinalCutPro = App.GetContextFinalCutPro();
                        // Writes back into the showBanner variable captured from OnAppearing,
                        // using the same 300 threshold.
                        showBanner = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer <= 300;
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            IsSomethingVisible = showBanner;

                        });
                        _contextFinalCutPro.SaveChanges();
                        this.BindingContext = this;
                        // Returning false ends the repetition of Device.StartTimer.
                        return bannerCheck == bannerCheckFinalCutPro;

                    });
                });
            }
            #endregion
            // The grid is rebuilt on every appearance, so all checkboxes start unchecked again.
            maine(categoriesFinalCutPro);

        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Changes the counter so the running banner timer returns false on its next tick.
            bannerCheckFinalCutPro++;
        }

        /// <summary>
        /// Only writes a marker line to the console.
        /// </summary>
        async void OnButtonClicked(object sender, EventArgs args)
        {
            Console.WriteLine("----------------CLICK----------------");
        }
        /// <summary>
        /// Picks the language table whose ID equals the selected flashcard language, marks its
        /// unused translated items as used, computes four time thresholds, buckets the items per
        /// category into productArrayListFinalCutPro and then lays out one label and one checkbox
        /// per entry in the grid.
        /// </summary>
        protected void maine(List<ListCategorySystemFinalCutPro> categoriesFinalCutPro)
        {
            _contextFinalCutPro = App.GetContextFinalCutPro();
            this.categoriesFinalCutPro = categoriesFinalCutPro;
            _contextFinalCutPro.SaveChanges();

            productArrayListFinalCutPro = new List<ProductFinalCutPro>();
            result1FinalCutPro = new List<IQaALanguageFinalCutPro>();

            var numberCollection = 1;
            _contextFinalCutPro = App.GetContextFinalCutPro();
            var management123 = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault();
            _contextFinalCutPro.SaveChanges();
            _contextFinalCutPro = App.GetContextFinalCutPro();
            var listTableSystem123 = _contextFinalCutPro.ListTableSystem123FinalCutPro.ToList().Take(1).SingleOrDefault();
            _contextFinalCutPro.SaveChanges();
            // The five checks are separate ifs, so if two IDs in listTableSystem123 were equal the
            // later table would overwrite the result, status and collection number. With no match
            // result1FinalCutPro stays empty and only user items follow.
            if (management123.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystem123.IDENGQaA1FinalCutPro)
            {
                result1FinalCutPro = (_contextFinalCutPro.QaALanguageEngSystemFinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true)).Cast<IQaALanguageFinalCutPro>().ToList();
                var itemQaA1 = _contextFinalCutPro.QaALanguageEngSystemFinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList();
                // These entities come from the same context that SaveChanges persists after the
                // five checks, so the FirstUsedFinalCutPro flags are stored there.
                itemQaA1.ForEach(x => { x.FirstUsedFinalCutPro = true; });
                statusFinalCutPro = listTableSystem123.ID1StatusFinalCutPro;
                numberCollectionFinalCutPro = 1;

            }

            if (management123.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystem123.IDLanguageQaA2FinalCutPro)
            {
                result1FinalCutPro = (_contextFinalCutPro.QaALanguageSystem2FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true)).Cast<IQaALanguageFinalCutPro>().ToList();

                var itemQaA1 = _contextFinalCutPro.QaALanguageSystem2FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList();
                itemQaA1.ForEach(x => { x.FirstUsedFinalCutPro = true; });
                statusFinalCutPro = listTableSystem123.ID2StatusFinalCutPro;
                numberCollectionFinalCutPro = 2;
            }

            if (management123.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystem123.IDLanguageQaA3FinalCutPro)
            {
                result1FinalCutPro = (_contextFinalCutPro.QaALanguageSystem3FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true)).Cast<IQaALanguageFinalCutPro>().ToList();

                var itemQaA1 = _contextFinalCutPro.QaALanguageSystem3FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList();
                itemQaA1.ForEach(x => { x.FirstUsedFinalCutPro = true; });
                statusFinalCutPro = listTableSystem123.ID3StatusFinalCutPro;
                numberCollectionFinalCutPro = 3;
            }

            if (management123.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystem123.IDLanguageQaA4FinalCutPro)
            {
                result1FinalCutPro = (_contextFinalCutPro.QaALanguageSystem4FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true)).Cast<IQaALanguageFinalCutPro>().ToList();

                var itemQaA1 = _contextFinalCutPro.QaALanguageSystem4FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList();
                itemQaA1.ForEach(x => { x.FirstUsedFinalCutPro = true; });
                statusFinalCutPro = listTableSystem123.ID4StatusFinalCutPro;
                numberCollectionFinalCutPro = 4;
            }

            if (management123.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystem123.IDLanguageQaA5FinalCutPro)
            {
                result1FinalCutPro = (_contextFinalCutPro.QaALanguageSystem5FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true)).Cast<IQaALanguageFinalCutPro>().ToList();

                var itemQaA1 = _contextFinalCutPro.QaALanguageSystem5FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList();
                itemQaA1.ForEach(x => { x.FirstUsedFinalCutPro = true; });
                statusFinalCutPro = listTableSystem123.ID5StatusFinalCutPro;
                numberCollectionFinalCutPro = 5;
            }
            _contextFinalCutPro.SaveChanges();
            // Again counts in minutes, Hard in hours, Good and Obvious in days. Example: values
            // 10, 1, 3 and 7 give now plus 10 minutes, 1 hour, 3 days and 7 days.
            DateTime dateTimeButtonAgainFinalCutPro = DateTime.Now.AddMinutes(management123.ButtonAgain123FinalCutPro);
            DateTime dateTimeButtonHardFinalCutPro = DateTime.Now.AddHours(management123.ButtonHard123FinalCutPro);
            DateTime dateTimeButtonEasyFinalCutPro = DateTime.Now.AddDays(management123.ButtonGood123FinalCutPro);
            DateTime dateTimeButtonObviousFinalCutPro = DateTime.Now.AddDays(management123.ButtonObvious123FinalCutPro);
            // User items are added unfiltered; the bucket filters below still drop any whose
            // TranslatedFinalCutPro is false.
            var userQaA = (_contextFinalCutPro.QaALanguageUserFinalCutPro.ToList()).Cast<IQaALanguageFinalCutPro>().ToList();
            result1FinalCutPro.AddRange(userQaA);
            foreach (var itemFinalCutPro in this.categoriesFinalCutPro)
            {
                // Buckets are consecutive ranges of LastTime123FinalCutPro: up to the Again
                // threshold (including past times), then above Again up to Hard, above Hard up to
                // Good, above Good up to Obvious. Items later than the Obvious threshold, or whose
                // category name matches no entry, land in no bucket. The ranges assume ascending
                // thresholds; if Hard were earlier than Again the second bucket would be empty.
                List<IQaALanguageFinalCutPro> aiin = result1FinalCutPro.Where(x => x.CategoryFinalCutPro == itemFinalCutPro.NameFinalCutPro && x.TranslatedFinalCutPro == true && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonAgainFinalCutPro) <= 0).ToList();
                List<IQaALanguageFinalCutPro> aiiu = result1FinalCutPro.Where(x => x.CategoryFinalCutPro == itemFinalCutPro.NameFinalCutPro && x.TranslatedFinalCutPro == true && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonAgainFinalCutPro) > 0 && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonHardFinalCutPro) <= 0).ToList();
                List<IQaALanguageFinalCutPro> aiiv = result1FinalCutPro.Where(x => x.CategoryFinalCutPro == itemFinalCutPro.NameFinalCutPro && x.TranslatedFinalCutPro == true && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonHardFinalCutPro) > 0 && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonEasyFinalCutPro) <= 0).ToList();
                List<IQaALanguageFinalCutPro> aiiw = result1FinalCutPro.Where(x => x.CategoryFinalCutPro == itemFinalCutPro.NameFinalCutPro && x.TranslatedFinalCutPro == true && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonEasyFinalCutPro) > 0 && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonObviousFinalCutPro) <= 0).ToList();

                string cnn = App.LanguageMenuApp123FinalCutPro.LabelQuantity123FinalCutPro + ": ";
                string sn = App.LanguageMenuApp123FinalCutPro.LabelType123FinalCutPro + ": ";
                // PadRight(9 - length) pads a count to nine minus its digit count, so "12" becomes
                // 7 characters and "5" becomes 8.
                string ss = aiin.Count.ToString();
                string sb = aiiu.Count.ToString();
                string sh = aiiv.Count.ToString();
                string sl = aiiw.Count.ToString();
                // Ids run 1, 2, 3, … across categories, so category k (from 0) takes Ids 5k+1 to
                // 5k+5 with the header first; the header row sets no CollectionFinalCutPro.
                productArrayListFinalCutPro.Add(new ProductFinalCutPro { IdFinalCutPro = numberCollection++, NameFinalCutPro = itemFinalCutPro.NameFinalCutPro });
                // Each bucket row gets a copy of its filtered list, which
                // LoadCollectionFinalCutPro later concatenates.
                productArrayListFinalCutPro.Add(new ProductFinalCutPro { IdFinalCutPro = numberCollection++, NameFinalCutPro = cnn + ss.PadRight(9 - ss.Length) + sn + App.LanguageMenuApp123FinalCutPro.ButtonAgain123FinalCutPro, CollectionFinalCutPro = new List<IQaALanguageFinalCutPro>(aiin) });
                productArrayListFinalCutPro.Add(new ProductFinalCutPro { IdFinalCutPro = numberCollection++, NameFinalCutPro = cnn + sb.PadRight(9 - sb.Length) + sn + App.LanguageMenuApp123FinalCutPro.ButtonHard123FinalCutPro, CollectionFinalCutPro = new List<IQaALanguageFinalCutPro>(aiiu) });
                // The bucket above the Good threshold is labelled with the Easy button caption.
                productArrayListFinalCutPro.Add(new ProductFinalCutPro { IdFinalCutPro = numberCollection++, NameFinalCutPro = cnn + sh.PadRight(9 - sh.Length) + sn + App.LanguageMenuApp123FinalCutPro.ButtonEasy123FinalCutPro, CollectionFinalCutPro = new List<IQaALanguageFinalCutPro>(aiiv) });
                productArrayListFinalCutPro.Add(new ProductFinalCutPro { IdFinalCutPro = numberCollection++, NameFinalCutPro = cnn + sl.PadRight(9 - sl.Length) + sn + App.LanguageMenuApp123FinalCutPro.ButtonObvious123FinalCutPro, CollectionFinalCutPro = new List<IQaALanguageFinalCutPro>(aiiw) });

            }

            // Clearing rows, columns and children makes the child indexes below start at zero
            // again.
            gridLayoutFinalCutPro.RowDefinitions.Clear();
            gridLayoutFinalCutPro.ColumnDefinitions.Clear();
            gridLayoutFinalCutPro.Children.Clear();
            gridLayoutFinalCutPro.Children.ToList().Clear();
            // Star widths of 8 and 2 give labels 80% of the width and checkboxes 20%.
            ColumnDefinition column1Finalcutpro = new ColumnDefinition()
            {
                Width = new GridLength(8, GridUnitType.Star),
            };
            ColumnDefinition column2Finalcutpro = new ColumnDefinition()
            {
                Width = new GridLength(2, GridUnitType.Star),
            };
            gridLayoutFinalCutPro.ColumnDefinitions.Add(column1Finalcutpro);
            gridLayoutFinalCutPro.ColumnDefinitions.Add(column2Finalcutpro);

            // Each row adds its label and then its checkbox, so row r's checkbox is child 2r+1;
            // for category k the header checkbox is child 10k+1 and the bucket checkboxes are
            // 10k+3, 10k+5, 10k+7 and 10k+9.
            for (int index = 0; index < productArrayListFinalCutPro.Count; index++)
            {
                var itemFinalCutPro = productArrayListFinalCutPro[index];

                // Rows with index % 5 == 0 are category headers and are shown bold.
                Label labelContact = new Label
                {
                    Text = itemFinalCutPro.NameFinalCutPro,
                    FontSize = 15,
                    TextColor = (Color)Application.Current.Resources["TextLabelAndEntry"],
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontAttributes = (index % 5 == 0 ? FontAttributes.Bold : FontAttributes.None),
                };
                // TabIndex carries the entry's Id, row index plus one, so the handler can find its
                // category.
                CheckBox checkBox = new CheckBox
                {
                    IsChecked = false,
                    Color = (Color)Application.Current.Resources["BackgroundCheckbox"],
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    TabIndex = itemFinalCutPro.IdFinalCutPro,
                };

                checkBox.CheckedChanged += (sender, e) =>
                {
                    if (sender is CheckBox)
                    {
                        string itemCheckbox = ((CheckBox)sender).TabIndex.ToString();

                        // Only header checkboxes react, since their Id 5k+1 leaves remainder 1. Id
                        // 6, for example, floors 6/5 to 1 and addresses children 11 (this header
                        // checkbox), 13, 15, 17 and 19.
                        if (int.Parse(itemCheckbox) % 5 == 1)
                        {
                            string asss = "5";
                            double dib = double.Parse(itemCheckbox);
                            double dicd = double.Parse(asss);
                            double discountPrice = Math.Floor(dib / dicd);
                            int number = int.Parse(discountPrice.ToString());
                            // Copies the header's own state to the category's four bucket
                            // checkboxes; the bucket checkboxes fire this handler too but their
                            // Ids fail the remainder test, so nothing cascades.
                            bool qwasdf = ((CheckBox)gridLayoutFinalCutPro.Children.ElementAt((number * 10) + 1)).IsChecked;
                            if (qwasdf)
                            {
                                ((CheckBox)gridLayoutFinalCutPro.Children.ElementAt((number * 10) + 3)).IsChecked = true;
                                ((CheckBox)gridLayoutFinalCutPro.Children.ElementAt((number * 10) + 5)).IsChecked = true;
                                ((CheckBox)gridLayoutFinalCutPro.Children.ElementAt((number * 10) + 7)).IsChecked = true;
                                ((CheckBox)gridLayoutFinalCutPro.Children.ElementAt((number * 10) + 9)).IsChecked = true;

                            }
                            else
                            {
                                ((CheckBox)gridLayoutFinalCutPro.Children.ElementAt((number * 10) + 3)).IsChecked = false;
                                ((CheckBox)gridLayoutFinalCutPro.Children.ElementAt((number * 10) + 5)).IsChecked = false;
                                ((CheckBox)gridLayoutFinalCutPro.Children.ElementAt((number * 10) + 7)).IsChecked = false;
                                ((CheckBox)gridLayoutFinalCutPro.Children.ElementAt((number * 10) + 9)).IsChecked = false;

                            }
                        }


                    }
                };

                gridLayoutFinalCutPro.Children.Add(labelContact, 0, index);
                gridLayoutFinalCutPro.Children.Add(checkBox, 1, index);
            }
        }

        /// <summary>
        /// Gathers the items of every checked bucket row, category by category in grid order, and
        /// starts a flashcard session with them.
        /// </summary>
        async void LoadCollectionFinalCutPro(object sender, EventArgs args)
        {
            List<IQaALanguageFinalCutPro> toLearnFinalCutPro = new List<IQaALanguageFinalCutPro>();

            int sizeFinalCutPro = categoriesFinalCutPro.Count;

            // i steps by 10, so i/10 is the category index k; child 10k+3 is the checkbox of entry
            // 5k+1 (the Again bucket), up to child 10k+9 for entry 5k+4. This needs the grid to
            // have been built from the same categoriesFinalCutPro list.
            for (int i = 0; i < sizeFinalCutPro * 10; i = i + 10)
            {
                if (((CheckBox)gridLayoutFinalCutPro.Children.ElementAt((i / 10) * 10 + 3)).IsChecked)
                {
                    toLearnFinalCutPro.AddRange(productArrayListFinalCutPro[(i / 10) * 5 + 1].CollectionFinalCutPro);
                }

                if (((CheckBox)gridLayoutFinalCutPro.Children.ElementAt((i / 10) * 10 + 5)).IsChecked)
                {
                    toLearnFinalCutPro.AddRange(productArrayListFinalCutPro[(i / 10) * 5 + 2].CollectionFinalCutPro);
                }

                if (((CheckBox)gridLayoutFinalCutPro.Children.ElementAt((i / 10) * 10 + 7)).IsChecked)
                {
                    toLearnFinalCutPro.AddRange(productArrayListFinalCutPro[(i / 10) * 5 + 3].CollectionFinalCutPro);
                }

                if (((CheckBox)gridLayoutFinalCutPro.Children.ElementAt((i / 10) * 10 + 9)).IsChecked)
                {
                    toLearnFinalCutPro.AddRange(productArrayListFinalCutPro[(i / 10) * 5 + 4].CollectionFinalCutPro);
                }

            }

            // When nothing is selected, or every checked bucket is empty, only an alert is shown.
            if (toLearnFinalCutPro.Count != 0)
            {
                bool checkFlashcard = false;
                // Only status 2 asks the question; its answer (true for the yes button) is passed
                // on, otherwise false is passed.
                if (statusFinalCutPro == 2)
                {
                  checkFlashcard = await DisplayAlert(App.LanguageMenuApp123FinalCutPro.LabelQuestion123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageLearn11a123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageYes123FinalCutPro, App.LanguageMenuApp123FinalCutPro.MessageNo123FinalCutPro.Trim());
                  
                }
                // The collection number tells the flashcard page which of the five language tables
                // the items came from.
                await Navigation.PushAsync(new LearnFlashcardPageFinalCutPro(toLearnFinalCutPro, numberCollectionFinalCutPro, checkFlashcard));
            }
            else
            {
                await DisplayAlert(App.LanguageMenuApp123FinalCutPro.LabelAlert123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageLearn11b123FinalCutPro.Trim(), "OK");
            }
        }
   
    }
}
