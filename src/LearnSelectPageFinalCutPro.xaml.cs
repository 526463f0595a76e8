/*
 * Builds a learning-selection page from the local database: each time it appears it reads the
 * selected flashcard language, loads that language's translated items, groups them by category,
 * appends the user's own collection as a final group, and draws one label-and-checkbox row per
 * group. When App.showBanner is false, it also sets a banner-visibility flag from BannerTimer and
 * keeps refreshing it on a 10-second timer that stops when the page disappears or appears again.
 * The Load button sends the checked groups' category names to LearnPageFinalCutPro. A tapped list
 * item opens CategoryN1ListPageFinalCutPro with that item's collection and the selected language's
 * table number. The grid's child order, the productArrayListFinalCutPro order and
 * categoriesFinalCutPro.Count must stay in step, because the Load handler finds checkboxes by
 * index.
 */
namespace FinalCutPro
{
    using FinalCutPro.DataContext;
    using FinalCutPro.Entity;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading.Tasks;
    using Xamarin.Forms;

    /// <summary>
    /// One selectable group: a 1-based row id, the display text (count, padding, '|', then category
    /// name) and the items belonging to that group.
    /// </summary>
    public class ProductFinalCutPro
    {
        public int IdFinalCutPro { get; set; } = 0;

        public string? NameFinalCutPro { get; set; } = null;

        public List<IQaALanguageFinalCutPro>? CollectionFinalCutPro { get; set; } = new List<IQaALanguageFinalCutPro>();
    }

    public partial class LearnSelectPageFinalCutPro : ContentPage, INotifyPropertyChanged
    {
        /// <summary>
        /// Rows in display order; index i is grid row i, and the last entry is always the user's
        /// own collection.
        /// </summary>
        List<ProductFinalCutPro> productArrayListFinalCutPro;

        private AppDbContext _contextFinalCutPro;

        /// <summary>
        /// Status value of the selected language, copied from ListTableSystem; a value of 2 makes
        /// both handlers show a yes/no question first.
        /// </summary>
        int statusFinalCutPro;

        private bool _isSomethingVisible = false;
        // Raised on each appearance and disappearance. A banner re-check runs only while this still
        // holds the value it started with.
        int bannerCheckFinalCutPro;

        /// <summary>
        /// Bound through BindingContext = this; setting it raises PropertyChanged so the bound view
        /// updates.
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

        public event PropertyChangedEventHandler? PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Translated items of the selected language; keeps its previous contents if no language ID
        /// matches on an appearance.
        /// </summary>
        private List<IQaALanguageFinalCutPro> result1FinalCutPro = new List<IQaALanguageFinalCutPro>();
        
        /// <summary>
        /// Category rows from the database; their count plus one is the number of grid rows the
        /// Load handler scans.
        /// </summary>
        private List<ListCategorySystemFinalCutPro> categoriesFinalCutPro = new List<Entity.ListCategorySystemFinalCutPro>();
        
        /// <summary>
        /// Which of the five language tables was used (1 to 5); passed on to
        /// CategoryN1ListPageFinalCutPro.
        /// </summary>
        private int numberCollectionFinalCutPro = 1;

        public LearnSelectPageFinalCutPro()
        {
            InitializeComponent();

            Title = App.LanguageMenuApp123FinalCutPro.MenuLearn123FinalCutPro;
            btLoadFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.ButtonLoad123FinalCutPro;
        }

        /// <summary>
        /// Replaces the whole main page instead of popping, and returns true so the platform does
        /// not also handle the back press.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Application.Current.MainPage = new MainPageFinalCutPro();
            return true;
        }

        private async void OnButtonClicked(object sender, EventArgs args)
        {
            Console.WriteLine("----------------CLICK----------------");
        }

        protected override void OnAppearing()
        {
            // When the app-level flag is set the banner is simply hidden and no refresh timer is
            // started.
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
                // Reads the first Management row; an empty table makes the null-forgiven result
                // throw here. BannerTimer 300 shows the banner, 301 hides it.
                var showBanner = (_contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault()!.BannerTimer <= 300);
                // The property change is posted to the main thread so the bound view is updated
                // from there.
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsSomethingVisible = showBanner;
                });
                BindingContext = this;
                _contextFinalCutPro.SaveChanges();
                // Captures this appearance's counter value; the timer below compares against it.
                int bannerCheck = ++bannerCheckFinalCutPro;
                Task.Run(async () =>
                {
                    // This re-reads BannerTimer every 10 seconds through a fresh context.
                    // The timer repeats until the page disappears or appears again.
                    Device.StartTimer(TimeSpan.FromSeconds(10), () =>
                    {
                        // Logs the value through the previous context before a fresh one replaces
                        // it.
                        Console.WriteLine(" 10 SECOND INTERVAL: " + _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault()!.BannerTimer.ToString());

                        _contextFinalCutPro = App.GetContextFinalCutPro();
                        // Reassigns the captured showBanner local, which the main-thread callback
                        // below then reads.
                        showBanner = (_contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault()!.BannerTimer <= 300);
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            IsSomethingVisible = showBanner;
                        });
                        _contextFinalCutPro.SaveChanges();
                        BindingContext = this;
                        // Returning true keeps the timer running; once OnDisappearing or a later
                        // OnAppearing has raised the counter, for example from 3 to 4, this
                        // returns false and the timer stops.
                        return bannerCheck == bannerCheckFinalCutPro;
                    });
                });
            }

            _contextFinalCutPro = App.GetContextFinalCutPro();
            categoriesFinalCutPro = _contextFinalCutPro.ListCategorySystemFinalCutPro.AsQueryable().ToList();
            _contextFinalCutPro.SaveChanges();

            productArrayListFinalCutPro = new List<ProductFinalCutPro>()
            {
            };

            var valueI = 1;

            _contextFinalCutPro = App.GetContextFinalCutPro();
            // The first Management and ListTableSystem rows must exist; both lookups throw on an
            // empty table.
            var management = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault()!;
            _contextFinalCutPro.SaveChanges();

            _contextFinalCutPro = App.GetContextFinalCutPro();
            var listTableSystem = _contextFinalCutPro.ListTableSystem123FinalCutPro.ToList().Take(1).SingleOrDefault()!;
            _contextFinalCutPro.SaveChanges();

            // Five independent checks rather than else-if: if several IDs equal the selected one,
            // the last match wins; if none match, the items, status and table number keep their
            // earlier values.
            if (management.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystem.IDENGQaA1FinalCutPro)
            {
                result1FinalCutPro = _contextFinalCutPro.QaALanguageEngSystemFinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true).Cast<IQaALanguageFinalCutPro>().ToList();
                // Flags the not-yet-used translated rows as used on tracked entities of the
                // context from the ListTableSystem lookup; the SaveChanges after the last check
                // persists them.
                _contextFinalCutPro.QaALanguageEngSystemFinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => x.FirstUsedFinalCutPro = true);
                statusFinalCutPro = listTableSystem.ID1StatusFinalCutPro;
                numberCollectionFinalCutPro = 1;
            }

            if (management.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystem.IDLanguageQaA2FinalCutPro)
            {
                result1FinalCutPro = _contextFinalCutPro.QaALanguageSystem2FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true).Cast<IQaALanguageFinalCutPro>().ToList();
                _contextFinalCutPro.QaALanguageSystem2FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => x.FirstUsedFinalCutPro = true);
                statusFinalCutPro = listTableSystem.ID2StatusFinalCutPro;
                numberCollectionFinalCutPro = 2;
            }

            if (management.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystem.IDLanguageQaA3FinalCutPro)
            {
                result1FinalCutPro = _contextFinalCutPro.QaALanguageSystem3FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true).Cast<IQaALanguageFinalCutPro>().ToList();
                _contextFinalCutPro.QaALanguageSystem3FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => x.FirstUsedFinalCutPro = true);
                statusFinalCutPro = listTableSystem.ID3StatusFinalCutPro;
                numberCollectionFinalCutPro = 3;
            }

            if (management.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystem.IDLanguageQaA4FinalCutPro)
            {
                result1FinalCutPro = _contextFinalCutPro.QaALanguageSystem4FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true).Cast<IQaALanguageFinalCutPro>().ToList();
                _contextFinalCutPro.QaALanguageSystem4FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => x.FirstUsedFinalCutPro = true);
                statusFinalCutPro = listTableSystem.ID4StatusFinalCutPro;
                numberCollectionFinalCutPro = 4;
            }

            if (management.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystem.IDLanguageQaA5FinalCutPro)
            {
                result1FinalCutPro = _contextFinalCutPro.QaALanguageSystem5FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true).Cast<IQaALanguageFinalCutPro>().ToList();
                _contextFinalCutPro.QaALanguageSystem5FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => x.FirstUsedFinalCutPro = true);
                statusFinalCutPro = listTableSystem.ID5StatusFinalCutPro;
                numberCollectionFinalCutPro = 5;
            }

            _contextFinalCutPro.SaveChanges();

            foreach (var itemFinalCutPro in categoriesFinalCutPro)
            {
                result1FinalCutPro.AsQueryable().OrderByDescending(x => x.LastTime123FinalCutPro).ToList();                

                // Matches items to a category by exact name equality, so an item whose category
                // name differs in case or spacing ends up in no group.
                var collectionFinalCutPro = result1FinalCutPro.AsQueryable().Where(x => x.CategoryFinalCutPro == itemFinalCutPro.NameFinalCutPro && x.TranslatedFinalCutPro == true).ToList();

                var numberByCategoryListFinalCutPro = App.LanguageMenuApp123FinalCutPro.LabelQuantity123FinalCutPro + ": ";
                var listPhrasesFinalCutPro = App.LanguageMenuApp123FinalCutPro.LabelType123FinalCutPro + ": ";

                // Row text is label, count, padding and name; a count of 42 becomes "42" plus five
                // spaces, since PadRight gets 9 minus 2 = 7, followed by "| " and the category
                // name.
                productArrayListFinalCutPro.Add(
                         new ProductFinalCutPro()
                         {
                             IdFinalCutPro = valueI++,
                             NameFinalCutPro = numberByCategoryListFinalCutPro + collectionFinalCutPro.Count.ToString().PadRight(9 - collectionFinalCutPro.Count.ToString().Length) + "| " + itemFinalCutPro.NameFinalCutPro,
                             CollectionFinalCutPro = new List<IQaALanguageFinalCutPro>(collectionFinalCutPro),
                         }
                     );
            }

            _contextFinalCutPro = App.GetContextFinalCutPro();

            // Every user item is taken, without the Translated filter, and added after all
            // categories so it sits at index categoriesFinalCutPro.Count.
            var myCollectionFinalCutPro = new List<IQaALanguageFinalCutPro>(_contextFinalCutPro.QaALanguageUserFinalCutPro.AsQueryable().ToList());
            _contextFinalCutPro.SaveChanges();

            var numberByCategoryListFinalCutPro2 = App.LanguageMenuApp123FinalCutPro.LabelQuantity123FinalCutPro + ": ";

            productArrayListFinalCutPro.Add(
                     new ProductFinalCutPro()
                     {
                         IdFinalCutPro = valueI++,
                         NameFinalCutPro = numberByCategoryListFinalCutPro2 + myCollectionFinalCutPro.Count.ToString().PadRight(9 - myCollectionFinalCutPro.Count.ToString().Length) + "| " + App.LanguageMenuApp123FinalCutPro.MessageMyCollection123FinalCutPro,
                         CollectionFinalCutPro = new List<IQaALanguageFinalCutPro>(myCollectionFinalCutPro),
                     }
                 );

            // The grid is rebuilt on every appearance so rows from an earlier visit do not
            // accumulate.
            gridLayoutFinalCutPro.RowDefinitions.Clear();
            gridLayoutFinalCutPro.ColumnDefinitions.Clear();
            gridLayoutFinalCutPro.Children.Clear();

            gridLayoutFinalCutPro.Children.ToList().Clear();

            // Star widths 8 and 2 give the label 80% and the checkbox 20% of the width.
            var column1FinalCutPro = new ColumnDefinition
            {
                Width = new GridLength(8, GridUnitType.Star)
            };

            var column2FinalCutPro = new ColumnDefinition
            {
                Width = new GridLength(2, GridUnitType.Star)
            };

            gridLayoutFinalCutPro.ColumnDefinitions.Add(column1FinalCutPro);
            gridLayoutFinalCutPro.ColumnDefinitions.Add(column2FinalCutPro);

            for (var i = 0; i < productArrayListFinalCutPro.Count; i++)
            {
                var item = productArrayListFinalCutPro[i];
                var labFinalCutPro = new Label
                {
                    Text = item.NameFinalCutPro,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontSize = 15,
                    TextColor = (Color)Application.Current.Resources["TextLabelAndEntry"]
                };

                // TabIndex carries the row's 1-based id; every checkbox starts unchecked on each
                // appearance.
                var checkBoxFinalCutPro = new CheckBox
                {
                    IsChecked = false,
                    TabIndex = item.IdFinalCutPro,
                    Color = (Color)Application.Current.Resources["BackgroundCheckbox"],
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                };

                // Label then checkbox per row puts row i's checkbox at child index i*2+1, which
                // the Load handler relies on.
                gridLayoutFinalCutPro.Children.Add(labFinalCutPro, 0, i);
                gridLayoutFinalCutPro.Children.Add(checkBoxFinalCutPro, 1, i);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Raising the counter makes any running banner timer return false on its next tick.
            bannerCheckFinalCutPro++;
        }

        private async void LoadCollectionFinalCutPro(object sender, EventArgs args)
        {
            var collectionFinalCutPro = new List<IQaALanguageFinalCutPro>();
            var categoriesFinalCutPro = new List<ListCategorySystemFinalCutPro>();

            // k counts every category row plus the user-collection row; row 0's checkbox is child
            // 1, row 2's is child 5.
            for (int i = 0, k = this.categoriesFinalCutPro.Count + 1; i < k; i++)
            {
                if (gridLayoutFinalCutPro.Children.ElementAt(i * 2 + 1) is CheckBox && ((CheckBox)gridLayoutFinalCutPro.Children.ElementAt(i * 2 + 1)).IsChecked)
                {
                    var categoryFinalCutPro = new ListCategorySystemFinalCutPro();
                    // The category name is the text after the '|': "…| Animals" yields " Animals",
                    // trimmed to "Animals".
                    var valuesDetailFinalCutPro = productArrayListFinalCutPro[i].NameFinalCutPro.Split('|').ToList();
                    // The localized user-collection label is mapped to the fixed name "My
                    // Collection" so the next page gets a language-independent key.
                    categoryFinalCutPro.NameFinalCutPro = valuesDetailFinalCutPro[1].Trim() == App.LanguageMenuApp123FinalCutPro.MessageMyCollection123FinalCutPro.Trim() ? "My Collection" : valuesDetailFinalCutPro[1].Trim();    
                    categoriesFinalCutPro.Add(categoryFinalCutPro);
                    collectionFinalCutPro.AddRange(productArrayListFinalCutPro[i].CollectionFinalCutPro);
                }
            }

            // The gathered items only decide whether to navigate; LearnPageFinalCutPro receives
            // just the category list.
            if (collectionFinalCutPro.Count != 0)
            {

                if (statusFinalCutPro == 2)
                {
                    // The answer is not kept, so navigation follows whichever button is pressed.
                    await DisplayAlert(App.LanguageMenuApp123FinalCutPro.LabelQuestion123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageLearn11a123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageYes123FinalCutPro, App.LanguageMenuApp123FinalCutPro.MessageNo123FinalCutPro.Trim());
                }

                await Navigation.PushAsync(new LearnPageFinalCutPro(categoriesFinalCutPro));
            }
            else
            {
                await DisplayAlert(App.LanguageMenuApp123FinalCutPro.LabelAlert123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageLearn11b123FinalCutPro.Trim(), "OK");
            }
        }

        public async void lvItemTapped(object sender, ItemTappedEventArgs e)
        {
            var lists123FinalCutPro = (ListView)sender;
            // The ListView's SelectedItem is cast to ProductFinalCutPro, so the list must be bound
            // to those objects.
            var myItemFinalCutPro = (ProductFinalCutPro)lists123FinalCutPro.SelectedItem;
            bool showVideo = false;

            if (statusFinalCutPro == 2)
            {
                // Yes sets showVideo true, and it is passed on to the next page; when the status
                // is not 2 it stays false.
                showVideo = await DisplayAlert(App.LanguageMenuApp123FinalCutPro.LabelQuestion123FinalCutPro, App.LanguageMenuApp123FinalCutPro.MessageLearn11a123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageYes123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageNo123FinalCutPro.Trim());
            }

            // A group with no items opens nothing, but the status-2 question is still shown first.
            if (myItemFinalCutPro.CollectionFinalCutPro.Count != 0)
            {
                await Navigation.PushAsync(new CategoryN1ListPageFinalCutPro(myItemFinalCutPro.CollectionFinalCutPro, numberCollectionFinalCutPro, showVideo));
            }
        }
    }
}
