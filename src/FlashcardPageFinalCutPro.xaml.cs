/*
 * Builds a flashcard selection page. On each appearance it loads the translated cards of the
 * language chosen in the first management row, appends the user's own cards, and sorts each
 * category's cards into four review buckets by comparing each card's last time against four
 * thresholds from that row. Each category becomes five grid rows, a bold header and one row per
 * bucket, each with a check box. The load button gathers the checked buckets into four lists for
 * the card page. Both handlers find controls and products by index arithmetic, so they depend on
 * the exact child order maine writes.
 */
using FinalCutPro.Entity;
using FinalCutPro.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FinalCutPro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FlashcardPageFinalCutPro : ContentPage, System.ComponentModel.INotifyPropertyChanged
    {
        //------------------------------------------------------------------------
        // Properties
        //------------------------------------------------------------------------
        private List<ProductFinalCutPro> _productPopularArrayListFinalCutPro;
        /// <summary>
        /// Replaced by a fresh context from App.GetContextFinalCutPro at several points, including
        /// inside the banner timer, so the instance held here is whichever of those ran last.
        /// </summary>
        private DataContext.AppDbContext _contextFinalCutPro;
        /// <summary>
        /// Copied in maine from the status column of the table that matched the selected language;
        /// a value of 2 makes the load button ask a yes/no question first.
        /// </summary>
        private int _statusFinalCutPro = 0;
        /// <summary>
        /// Starts hidden until OnAppearing decides; read by bindings through BindingContext = this.
        /// </summary>
        private bool _IsSomethingVisible = false;
        // Raised on each appearance and disappearance. A banner re-check runs only while this still
        // holds the value it started with.
        int bannerCheckFinalCutPro;
        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the value is unchanged,
        /// so each ten-second re-check notifies bindings again.
        /// </summary>
        public bool IsSomethingVisible
        {
            get
            {
                return _IsSomethingVisible;
            }
            set
            {
                _IsSomethingVisible = value;
                RaisePropertyChanged("IsSomethingVisible");
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the handler into a local before the null test, so an unsubscribe between the test
        /// and the call cannot leave a null delegate to invoke.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            var changed = PropertyChanged;
            if (changed != null)
            {
                changed(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Holds every translated card of the selected language followed by all user cards; rebuilt
        /// on each call to maine, then split by category and bucket.
        /// </summary>
        private List<Entity.IQaALanguageFinalCutPro> _result1FinalCutPro = new List<Entity.IQaALanguageFinalCutPro>();
        /// <summary>
        /// Keeps the categories passed to the constructor, or stays an empty list when null was
        /// passed, so maine and the load handler then loop over zero categories.
        /// </summary>
        private List<ListCategorySystemFinalCutPro> _categoriesFinalCutPro = new List<ListCategorySystemFinalCutPro>();
        /// <summary>
        /// Set to a number from 1 to 5 by the branch that matched in maine and passed on to the
        /// card page; if no branch matches, the previous value stays.
        /// </summary>
        private int _numberCollectionFinalCutPro = 1;

        /// <summary>
        /// Bundles the four selected bucket lists so the card page receives them as one object; the
        /// constructor stores the lists it is given without copying them.
        /// </summary>
        public class FullCollectionFinalCutPro
        {
            public List<Entity.IQaALanguageFinalCutPro> toLearnAgainFinalCutPro { get; set; }
            public List<Entity.IQaALanguageFinalCutPro> toLearnHardFinalCutPro { get; set; }
            public List<Entity.IQaALanguageFinalCutPro> toLearnEasyFinalCutPro { get; set; }
            public List<Entity.IQaALanguageFinalCutPro> toLearnObviousFinalCutPro { get; set; }

            public FullCollectionFinalCutPro(List<Entity.IQaALanguageFinalCutPro> toLearnAgainFinalCutPro, List<Entity.IQaALanguageFinalCutPro> toLearnHardFinalCutPro, List<Entity.IQaALanguageFinalCutPro> toLearnEasyFinalCutPro, List<Entity.IQaALanguageFinalCutPro> toLearnObviousFinalCutPro)
            {
                this.toLearnAgainFinalCutPro = toLearnAgainFinalCutPro;
                this.toLearnHardFinalCutPro = toLearnHardFinalCutPro;
                this.toLearnEasyFinalCutPro = toLearnEasyFinalCutPro;
                this.toLearnObviousFinalCutPro = toLearnObviousFinalCutPro;
            }
        }

        /// <summary>
        /// Only stores the categories and the localised texts; the grid itself is built later by
        /// maine, which OnAppearing calls.
        /// </summary>
        public FlashcardPageFinalCutPro(List<ListCategorySystemFinalCutPro> categoriesFinalCutPro)
        {
            InitializeComponent();
            Title = App.LanguageMenuApp123FinalCutPro.MenuFlashcards123FinalCutPro;
            btLoadFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.ButtonLoad123FinalCutPro;
            if (categoriesFinalCutPro != null) this._categoriesFinalCutPro = categoriesFinalCutPro;
        }
        
        /// <summary>
        /// Picks the banner source, makes the page its own binding context, then rebuilds the grid
        /// through maine, so check box selections are reset each time the page reappears.
        /// </summary>
        protected override void OnAppearing()
        {
            // When the app-wide flag is set, the visibility flag is forced off and no database
            // read or timer is started.
            if (App.showBanner == true)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsSomethingVisible = false;
                });

                // Lets XAML bindings read IsSomethingVisible and the other members of this page.
                BindingContext = this;
            }
            else
            {

                _contextFinalCutPro = App.GetContextFinalCutPro();

                // Takes the first management row; the flag is true when its BannerTimer is 300 or
                // less. On an empty table SingleOrDefault returns null and reading BannerTimer
                // throws.
                var showBanner = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer <= 300 ? true : false;

                Device.BeginInvokeOnMainThread(() =>
                {
                    IsSomethingVisible = showBanner;
                });

                BindingContext = this;

                _contextFinalCutPro.SaveChanges();

                // Worked trace: the first appearance captures 1; OnDisappearing raises the field
                // to 2, so that timer's next tick returns false and stops; the next appearance
                // captures 3 for its own timer.
                int bannerCheck = ++bannerCheckFinalCutPro;
                Task.Run(async () =>
                {
                    // This re-reads BannerTimer every 10 seconds through a new context, until the
                    // page disappears or appears again.
                    Device.StartTimer(TimeSpan.FromSeconds(10), () =>
                    {
                        // Reads through the context left by the previous tick before it is
                        // replaced, so the logged value and the one used below come from different
                        // contexts.
                        Console.WriteLine(" 10 SECOND INTERVAL: " +
                            _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer
                            );

                        _contextFinalCutPro = App.GetContextFinalCutPro();

                        showBanner = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer <= 300 ? true : false;

                        Device.BeginInvokeOnMainThread(() =>
                        {
                            IsSomethingVisible = showBanner;
                        });

                        _contextFinalCutPro.SaveChanges();

                        BindingContext = this;

                        // Returning true keeps Device.StartTimer firing; false ends it, which
                        // happens once the page has disappeared or appeared again since this timer
                        // started.
                        return bannerCheck == bannerCheckFinalCutPro;
                    });
                });

            }

            // Runs on every appearance, whichever banner branch was taken.
            maine(_categoriesFinalCutPro);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Invalidates the generation captured by any running banner timer, so that timer stops
            // at its next tick.
            bannerCheckFinalCutPro++;
        }

        async void OnButtonClicked(object sender, EventArgs args)
        {
            Console.WriteLine("----------------CLICK----------------");
        }


        /// <summary>
        /// Loads cards, buckets them per category and redraws the grid. For category k it writes
        /// products 5k to 5k+4 with ids 5k+1 to 5k+5, and grid children 10k to 10k+9 as label and
        /// check box pairs; the check box handler and LoadCollectionFinalCutPro both rely on that
        /// layout.
        /// </summary>
        protected void maine(List<ListCategorySystemFinalCutPro> categoriesFinalCutPro)
        {
            this._categoriesFinalCutPro = categoriesFinalCutPro;

            _productPopularArrayListFinalCutPro = new List<ProductFinalCutPro>();
            _result1FinalCutPro = new List<Entity.IQaALanguageFinalCutPro>();
            var idfinalcutpro = 1;



            _contextFinalCutPro = App.GetContextFinalCutPro();

            // The first management row supplies the selected flashcard language and the four
            // interval lengths used below.
            var listmanagement123 = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault();

            _contextFinalCutPro.SaveChanges();


            // A second context is taken here; the card tables are read and their FirstUsed flags
            // changed through this one, and its SaveChanges after the five checks stores those
            // flags.
            _contextFinalCutPro = App.GetContextFinalCutPro();

            var listtablesystem123 = _contextFinalCutPro.ListTableSystem123FinalCutPro.ToList().Take(1).SingleOrDefault();


            _contextFinalCutPro.SaveChanges();




            // The five checks are separate ifs, not else-ifs, so if the selected id equals more
            // than one stored id, the last matching table wins and replaces earlier results.
            if (listmanagement123.IDSelectedLanguageFlashcard123FinalCutPro == listtablesystem123.IDENGQaA1FinalCutPro)
            {
                _result1FinalCutPro = _contextFinalCutPro.QaALanguageEngSystemFinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true).Cast<IQaALanguageFinalCutPro>().ToList();
                // Flags every translated card of this table that is not yet marked first used; the
                // context tracks these changes until the SaveChanges after the five checks.
                _contextFinalCutPro.QaALanguageEngSystemFinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x =>
                {
                    x.FirstUsedFinalCutPro = true;
                });
                // The status and collection number are set in the same branch as the cards, so
                // they describe the table that was loaded last.
                _statusFinalCutPro = listtablesystem123.ID1StatusFinalCutPro;
                _numberCollectionFinalCutPro = 1;
            }
            if (listmanagement123.IDSelectedLanguageFlashcard123FinalCutPro == listtablesystem123.IDLanguageQaA2FinalCutPro)
            {
                _result1FinalCutPro = _contextFinalCutPro.QaALanguageSystem2FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true).Cast<IQaALanguageFinalCutPro>().ToList();
                _contextFinalCutPro.QaALanguageSystem2FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x =>
                {
                    x.FirstUsedFinalCutPro = true;
                });
                _statusFinalCutPro = listtablesystem123.ID2StatusFinalCutPro;
                _numberCollectionFinalCutPro = 2;
            }
            if (listmanagement123.IDSelectedLanguageFlashcard123FinalCutPro == listtablesystem123.IDLanguageQaA3FinalCutPro)
            {
                _result1FinalCutPro = _contextFinalCutPro.QaALanguageSystem3FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true).Cast<IQaALanguageFinalCutPro>().ToList();
                _contextFinalCutPro.QaALanguageSystem3FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x =>
                {
                    x.FirstUsedFinalCutPro = true;
                });
                _statusFinalCutPro = listtablesystem123.ID3StatusFinalCutPro;
                _numberCollectionFinalCutPro = 3;
            }
            if (listmanagement123.IDSelectedLanguageFlashcard123FinalCutPro == listtablesystem123.IDLanguageQaA4FinalCutPro)
            {
                _result1FinalCutPro = _contextFinalCutPro.QaALanguageSystem4FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true).Cast<IQaALanguageFinalCutPro>().ToList();
                _contextFinalCutPro.QaALanguageSystem4FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x =>
                {
                    x.FirstUsedFinalCutPro = true;
                });
                _statusFinalCutPro = listtablesystem123.ID4StatusFinalCutPro;
                _numberCollectionFinalCutPro = 4;
            }
            if (listmanagement123.IDSelectedLanguageFlashcard123FinalCutPro == listtablesystem123.IDLanguageQaA5FinalCutPro)
            {
                _result1FinalCutPro = _contextFinalCutPro.QaALanguageSystem5FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true).Cast<IQaALanguageFinalCutPro>().ToList();
                _contextFinalCutPro.QaALanguageSystem5FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x =>
                {
                    x.FirstUsedFinalCutPro = true;
                });
                _statusFinalCutPro = listtablesystem123.ID5StatusFinalCutPro;
                _numberCollectionFinalCutPro = 5;
            }


            _contextFinalCutPro.SaveChanges();

            // Four thresholds counted from now, in minutes, hours, days and days. With settings
            // 10, 1, 3 and 7 the limits are now+10min, now+1h, now+3d and now+7d. The bucket
            // filters assume the limits grow in this order; where a later limit is not larger, its
            // bucket comes out empty.
            DateTime dateTimeButtonAgainFinalCutPro = DateTime.Now.AddMinutes(listmanagement123.ButtonAgain123FinalCutPro);
            DateTime dateTimeButtonHardFinalCutPro = DateTime.Now.AddHours(listmanagement123.ButtonHard123FinalCutPro);
            DateTime dateTimeButtonEasyFinalCutPro = DateTime.Now.AddDays(listmanagement123.ButtonGood123FinalCutPro);
            DateTime dateTimeButtonObviousFinalCutPro = DateTime.Now.AddDays(listmanagement123.ButtonObvious123FinalCutPro);

            // User cards are appended after the system cards. If no branch above matched, they
            // are the only cards.
            var aim = _contextFinalCutPro.QaALanguageUserFinalCutPro.ToList().Cast<Entity.IQaALanguageFinalCutPro>().ToList();
            _result1FinalCutPro.AddRange(aim);

            // Iterates the argument, which equals _categoriesFinalCutPro after the first line of
            // this method.
            foreach (var itemFinalCutPro in categoriesFinalCutPro
                )
            {
                // Again takes cards whose last time is at or before the first limit, including
                // every card dated in the past. Continuing the example, a card dated now+30min
                // lands in Hard, one dated now+2d in Easy, and one dated now+10d in no bucket, so
                // it is not offered.
                var toLearnAgainFinalCutPro = _result1FinalCutPro.AsQueryable().Where(x => x.CategoryFinalCutPro == itemFinalCutPro.NameFinalCutPro
                    && x.TranslatedFinalCutPro == true
                    && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonAgainFinalCutPro) <= 0
                    ).ToList();

                // The TranslatedFinalCutPro test matters only for the appended user cards, since
                // the system cards were already filtered on it when loaded.
                var toLearnHardFinalCutPro = _result1FinalCutPro.AsQueryable().Where(x => x.CategoryFinalCutPro == itemFinalCutPro.NameFinalCutPro
                    && x.TranslatedFinalCutPro == true
                    && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonAgainFinalCutPro) > 0
                    && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonHardFinalCutPro) <= 0
                    ).ToList();

                var toLearnEasyFinalCutPro = _result1FinalCutPro.AsQueryable().Where(x => x.CategoryFinalCutPro == itemFinalCutPro.NameFinalCutPro
                    && x.TranslatedFinalCutPro == true
                    && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonHardFinalCutPro) > 0
                    && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonEasyFinalCutPro) <= 0
                    ).ToList();

                var toLearnObviousFinalCutPro = _result1FinalCutPro.AsQueryable().Where(x => x.CategoryFinalCutPro == itemFinalCutPro.NameFinalCutPro
                    && x.TranslatedFinalCutPro == true
                    && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonEasyFinalCutPro) > 0
                    && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonObviousFinalCutPro) <= 0
                    ).ToList();

                string add = App.LanguageMenuApp123FinalCutPro.LabelQuantity123FinalCutPro + ": ";
                string add8 = App.LanguageMenuApp123FinalCutPro.LabelType123FinalCutPro + ": ";
                // PadRight(7 - length) pads to a total width of 7 minus the length, so a count
                // gets 7 - 2 × length spaces: "3" gets 5, "12" gets 3, "345" gets 1, and four or
                // more digits get none.
                string a1 = toLearnAgainFinalCutPro.Count.ToString();
                string a2 = toLearnHardFinalCutPro.Count.ToString();
                string a3 = toLearnEasyFinalCutPro.Count.ToString();
                string a4 = toLearnObviousFinalCutPro.Count.ToString();

                // The header product carries no card collection; each of the four bucket products
                // below gets its own new copy of its bucket list.
                _productPopularArrayListFinalCutPro.Add(new ProductFinalCutPro() { IdFinalCutPro = idfinalcutpro++, NameFinalCutPro = itemFinalCutPro.NameFinalCutPro });
                _productPopularArrayListFinalCutPro.Add(new ProductFinalCutPro() { IdFinalCutPro = idfinalcutpro++, NameFinalCutPro =  add + a1.PadRight(7 - a1.Length) + add8 + App.LanguageMenuApp123FinalCutPro.ButtonAgain123FinalCutPro, CollectionFinalCutPro = new List<Entity.IQaALanguageFinalCutPro>(toLearnAgainFinalCutPro) });
                _productPopularArrayListFinalCutPro.Add(new ProductFinalCutPro() { IdFinalCutPro = idfinalcutpro++, NameFinalCutPro =  add + a2.PadRight(7 - a2.Length) + add8 + App.LanguageMenuApp123FinalCutPro.ButtonHard123FinalCutPro, CollectionFinalCutPro = new List<Entity.IQaALanguageFinalCutPro>(toLearnHardFinalCutPro) });
                _productPopularArrayListFinalCutPro.Add(new ProductFinalCutPro() { IdFinalCutPro = idfinalcutpro++, NameFinalCutPro =  add + a3.PadRight(7 - a3.Length) + add8 + App.LanguageMenuApp123FinalCutPro.ButtonEasy123FinalCutPro, CollectionFinalCutPro = new List<Entity.IQaALanguageFinalCutPro>(toLearnEasyFinalCutPro) });
                _productPopularArrayListFinalCutPro.Add(new ProductFinalCutPro() { IdFinalCutPro = idfinalcutpro++, NameFinalCutPro =  add + a4.PadRight(7 - a4.Length) + add8 + App.LanguageMenuApp123FinalCutPro.ButtonObvious123FinalCutPro, CollectionFinalCutPro = new List<Entity.IQaALanguageFinalCutPro>(toLearnObviousFinalCutPro) });
            }

            // Clears the previous layout so that a repeated appearance does not stack a second set
            // of rows over the first.
            this.gridLayoutFinalCutPro.RowDefinitions.Clear();
            this.gridLayoutFinalCutPro.ColumnDefinitions.Clear();
            this.gridLayoutFinalCutPro.Children.Clear();
            gridLayoutFinalCutPro.Children.ToList().Clear();

            // Star widths 8 and 2 give the label column four fifths of the width and the check box
            // column one fifth.
            var columnDefinition1 = new ColumnDefinition { Width = new GridLength(8, GridUnitType.Star) };
            var columnDefinition2 = new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) };
            this.gridLayoutFinalCutPro.ColumnDefinitions.Add(columnDefinition1);
            this.gridLayoutFinalCutPro.ColumnDefinitions.Add(columnDefinition2);

            for (int i = 0; i < _productPopularArrayListFinalCutPro.Count; i++)
            {
                var product = _productPopularArrayListFinalCutPro[i];

                // Rows where i % 5 == 0 are the category headers, so only they are bold.
                Label title = new Label
                {
                    Text = product.NameFinalCutPro,
                    FontSize = 15,
                    TextColor = (Color)Application.Current.Resources["TextLabelAndEntry"],
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontAttributes = ((i % 5 == 0) ? FontAttributes.Bold : FontAttributes.None),
                };

                // TabIndex carries the product id, 5k+1 for a header, which the CheckedChanged
                // handler reads back to find its category.
                CheckBox checkBox = new CheckBox
                {
                    IsChecked = false,
                    Color = (Color)Application.Current.Resources["BackgroundCheckbox"],
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    TabIndex = product.IdFinalCutPro,
                };

                // Only a header box acts: checking it checks its category's four bucket boxes and
                // clearing it clears them. Those boxes then raise their own CheckedChanged, which
                // does nothing because their ids are not 1 modulo 5; changing a bucket box never
                // changes its header.
                checkBox.CheckedChanged += (sender, e) =>
                {
                    var value = sender as CheckBox;
                    if (value != null)
                    {
                        lock (e)
                        {

                            string s1 = ((CheckBox)sender).TabIndex.ToString();
                            if (int.Parse(s1) % 5 == 1)
                            {

                                string text11 = "5";
                                var text111 = double.Parse(s1);
                                var text1111 = double.Parse(text11);
                                // Worked example: the second category's header has id 6; 6 / 5
                                // floors to 1, so its own box is child 11 and its bucket boxes are
                                // children 13, 15, 17 and 19.
                                var text2 = Math.Floor(text111 / text1111);
                                int numberint = int.Parse(text2.ToString());

                                // Reads the header's box by index rather than through sender; it
                                // is the same control, since header k's box is child 10k+1.
                                if (((CheckBox)gridLayoutFinalCutPro.Children.ElementAt(numberint * 10 + 1)).IsChecked == true)
                                {
                                    ((CheckBox)gridLayoutFinalCutPro.Children.ElementAt(numberint * 10 + 3)).IsChecked = true;
                                    ((CheckBox)gridLayoutFinalCutPro.Children.ElementAt(numberint * 10 + 5)).IsChecked = true;
                                    ((CheckBox)gridLayoutFinalCutPro.Children.ElementAt(numberint * 10 + 7)).IsChecked = true;
                                    ((CheckBox)gridLayoutFinalCutPro.Children.ElementAt(numberint * 10 + 9)).IsChecked = true;
                                }
                                else
                                {
                                    ((CheckBox)gridLayoutFinalCutPro.Children.ElementAt(numberint * 10 + 3)).IsChecked = false;
                                    ((CheckBox)gridLayoutFinalCutPro.Children.ElementAt(numberint * 10 + 5)).IsChecked = false;
                                    ((CheckBox)gridLayoutFinalCutPro.Children.ElementAt(numberint * 10 + 7)).IsChecked = false;
                                    ((CheckBox)gridLayoutFinalCutPro.Children.ElementAt(numberint * 10 + 9)).IsChecked = false;
                                }


                            }
                        }
                    }
                };








                // Label first, then check box, so row i puts its label at child 2i and its check
                // box at child 2i+1.
                this.gridLayoutFinalCutPro.Children.Add(title, 0, i);
                this.gridLayoutFinalCutPro.Children.Add(checkBox, 1, i);

            }
        }

        /// <summary>
        /// Load button handler. Collects the cards of every checked bucket row, across all
        /// categories, into four lists, one per bucket type.
        /// </summary>
        async void LoadCollectionFinalCutPro(object sender, EventArgs args)
        {
            List<Entity.IQaALanguageFinalCutPro> toLearnAgainFinalCutPro = new List<Entity.IQaALanguageFinalCutPro>();
            List<Entity.IQaALanguageFinalCutPro> toLearnHardFinalCutPro = new List<Entity.IQaALanguageFinalCutPro>();
            List<Entity.IQaALanguageFinalCutPro> toLearnEasyFinalCutPro = new List<Entity.IQaALanguageFinalCutPro>();
            List<Entity.IQaALanguageFinalCutPro> toLearnObviousFinalCutPro = new List<Entity.IQaALanguageFinalCutPro>();
            var numberCount = _categoriesFinalCutPro.Count;
            // i moves in steps of 10, so i / 10 is the category index k; the box at 10k+3 belongs
            // to product 5k+1, the Again row, up to the box at 10k+9 and product 5k+4. The count
            // comes from _categoriesFinalCutPro, the same list maine drew.
            for (int i = 0; i < numberCount * 10; i += 10)
            {
                if (((CheckBox)gridLayoutFinalCutPro.Children.ElementAt(i / 10 * 10 + 3)).IsChecked == true)
                {
                    toLearnAgainFinalCutPro.AddRange(_productPopularArrayListFinalCutPro[i / 10 * 5 + 1].CollectionFinalCutPro);
                }
                if (((CheckBox)gridLayoutFinalCutPro.Children.ElementAt(i / 10 * 10 + 5)).IsChecked == true)
                {
                    toLearnHardFinalCutPro.AddRange(_productPopularArrayListFinalCutPro[i / 10 * 5 + 2].CollectionFinalCutPro);
                }
                if (((CheckBox)gridLayoutFinalCutPro.Children.ElementAt(i / 10 * 10 + 7)).IsChecked == true)
                {
                    toLearnEasyFinalCutPro.AddRange(_productPopularArrayListFinalCutPro[i / 10 * 5 + 3].CollectionFinalCutPro);
                }
                if (((CheckBox)gridLayoutFinalCutPro.Children.ElementAt(i / 10 * 10 + 9)).IsChecked == true)
                {
                    toLearnObviousFinalCutPro.AddRange(_productPopularArrayListFinalCutPro[i / 10 * 5 + 4].CollectionFinalCutPro);
                }
            }
            // Checked rows holding zero cards add nothing, so this alert also appears when boxes
            // are ticked but all their buckets are empty.
            if (toLearnAgainFinalCutPro.Count == 0 && toLearnHardFinalCutPro.Count == 0 && toLearnEasyFinalCutPro.Count == 0 && toLearnObviousFinalCutPro.Count == 0)
            {
                await DisplayAlert(App.LanguageMenuApp123FinalCutPro.LabelAlert123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageLearn11b123FinalCutPro.Trim(), "OK");

            }
            else
            {
                bool result1 = false;
                // The question is asked only when the stored status is 2; otherwise the card page
                // receives false.
                if (_statusFinalCutPro == 2) result1 = await DisplayAlert(App.LanguageMenuApp123FinalCutPro.LabelQuestion123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageLearn11a123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageYes123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageNo123FinalCutPro.Trim());
                var _collection = new FullCollectionFinalCutPro(toLearnAgainFinalCutPro, toLearnHardFinalCutPro, toLearnEasyFinalCutPro, toLearnObviousFinalCutPro);
                // Hands the four lists, the collection number chosen in maine and the answer to
                // the card page.
                await Navigation.PushAsync(new FlashcardCardPageFinalCutPro(_collection, _numberCollectionFinalCutPro, result1));
            }
        }
    }
}
