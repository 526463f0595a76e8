/*
 * Lets the user pick flashcard categories, with a banner whose visibility follows a stored timer
 * value. Each OnAppearing sets the banner state (with a 10-second re-check when App.showBanner is
 * false). It then picks one of five question tables by matching the selected flashcard language
 * against the first administration row and groups that table's translated rows by category.
 * Finally it draws a label-and-checkbox grid row for each category plus a final user-collection
 * row. LoadCollectionFinalCutPro and lvItemTapped read the product list, statusFinalCutPro and
 * numberCollectionFinalCutPro built there, so they depend on OnAppearing having run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FinalCutPro.DataContext;
using FinalCutPro.Entity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FinalCutPro
{
    public partial class FlashcardSelectPageFinalCutPro : ContentPage, INotifyPropertyChanged
    {
		/// <summary>
		/// Bound through BindingContext = this; the setter raises PropertyChanged on every
		/// assignment, even when the value is unchanged.
		/// </summary>
		public bool IsSomethingVisible
		{
			get => _isSomethingVisible;
			set
			{
                _isSomethingVisible = value;
                RaisePropertyChanged();
			}
		}

        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        /// <summary>
        /// Translated rows of whichever question table matched the selected language; if no table
        /// matches, it keeps its earlier contents.
        /// </summary>
        List<IQaALanguageFinalCutPro> result1FinalCutPro = new List<IQaALanguageFinalCutPro>();
        List<ListCategorySystemFinalCutPro> categoriesFinalCutPro = new List<ListCategorySystemFinalCutPro>();
        /// <summary>
        /// Copied from the matched table's status column in the administration row; the value 2
        /// makes both handlers ask a question before navigating.
        /// </summary>
        int statusFinalCutPro;
        /// <summary>
        /// Which of the five question tables (1 to 5) the rows came from, passed on to
        /// CategoryN1ListPageFinalCutPro.
        /// </summary>
        int numberCollectionFinalCutPro = 1;

        /// <summary>
        /// One entry per category followed by the user-collection entry, so index i matches grid
        /// row i and checkbox child 2*i+1.
        /// </summary>
        List<ProductFinalCutPro> productArrayListFinalCutPro;

		/// <summary>
		/// Shared by OnAppearing and the timer callback, and replaced by a fresh context before
		/// most reads.
		/// </summary>
		AppDbContext _contextFinalCutPro;

		bool _isSomethingVisible;
		// Raised on each appearance and disappearance. A banner re-check runs only while this still
		// holds the value it started with.
		int bannerCheckFinalCutPro;

        /// <summary>
        /// Title and button text come from the current localized menu strings in App.
        /// </summary>
        public FlashcardSelectPageFinalCutPro()
        {
            InitializeComponent();
            Title = App.LanguageMenuApp123FinalCutPro.MenuFlashcards123FinalCutPro;
            btLoadFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.ButtonLoad123FinalCutPro;
        }

        /// <summary>
        /// Returning true marks the press as handled, so the page is not also popped; the app
        /// instead restarts at a new main page.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Application.Current.MainPage = new MainPageFinalCutPro();
            return true;
        }
		async void OnButtonClicked(object sender, EventArgs args)
		{
			System.Console.WriteLine("----------------CLICK----------------");
		}

        protected override void OnAppearing()
        {
            // When App.showBanner is true, the banner is simply hidden and no timer starts.
            if (App.showBanner == true)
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

				// Reads only the first management row and assumes it exists. The banner shows
				// while BannerTimer is at most 300: 250 shows it, 301 hides it.
				bool showBanner = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer <= 300;
				Device.BeginInvokeOnMainThread(() =>
				{
					IsSomethingVisible = showBanner;
				});
				BindingContext = this;
				_contextFinalCutPro.SaveChanges();

                // Captures the current token; OnDisappearing or a later OnAppearing bumps the
                // field, so this timer's callback ends on its next tick.
                int bannerCheck = ++bannerCheckFinalCutPro;
                _ = Task.Run(async () =>
	            {

	                // The callback runs every 10 seconds until the page disappears or appears
	                // again. Each pass takes a fresh context and rereads the timer row, so the
	                // banner follows the stored value.
	                Device.StartTimer(TimeSpan.FromSeconds(10), () => {
	                    System.Console.WriteLine(" 10 SECOND INTERVAL: " + _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer.ToString() );
	                    _contextFinalCutPro.SaveChanges();
	                    // Reassigns the shared field, so code in OnAppearing that runs after this
	                    // sees the timer's context.
	                    _contextFinalCutPro = App.GetContextFinalCutPro();

	                    // Updates the captured local, which the main-thread lambda below reads
	                    // when it runs.
	                    showBanner = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer <= 300;
	                    Device.BeginInvokeOnMainThread(() =>
	                    {
	                        IsSomethingVisible = showBanner;
	                    });
	                    _contextFinalCutPro.SaveChanges();
	                    BindingContext = this;

	                    // Returning false stops the timer after this pass.
	                    return bannerCheck == bannerCheckFinalCutPro;
	                });

	            });		

            }

			_contextFinalCutPro = App.GetContextFinalCutPro();
			categoriesFinalCutPro = _contextFinalCutPro.ListCategorySystemFinalCutPro.AsQueryable().ToList();
			_contextFinalCutPro.SaveChanges();
			productArrayListFinalCutPro = new List<ProductFinalCutPro>();
			int itemNumFinalCutPro = 1;

			_contextFinalCutPro = App.GetContextFinalCutPro();
			var managementFinalCutPro = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault();
			_contextFinalCutPro.SaveChanges();

			_contextFinalCutPro = App.GetContextFinalCutPro();
			var administrationFinalCutPro = _contextFinalCutPro.ListTableSystem123FinalCutPro.ToList().Take(1).SingleOrDefault();
			_contextFinalCutPro.SaveChanges();

            // These five checks are independent ifs, not else-ifs. If several IDs equal the
            // selected one, the last match wins; an ID matching both 2 and 4 ends with table 4 and
            // numberCollectionFinalCutPro = 4.
            if (managementFinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro == administrationFinalCutPro.IDENGQaA1FinalCutPro)
            {
                result1FinalCutPro = new List<IQaALanguageFinalCutPro>(_contextFinalCutPro.QaALanguageEngSystemFinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true).Cast<IQaALanguageFinalCutPro>());
				// Flags translated rows not yet first-used on the same context that is saved after
				// the checks.
				_contextFinalCutPro.QaALanguageEngSystemFinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => x.FirstUsedFinalCutPro = true);
                statusFinalCutPro = administrationFinalCutPro.ID1StatusFinalCutPro;
                numberCollectionFinalCutPro = 1;
            }
            if (managementFinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro == administrationFinalCutPro.IDLanguageQaA2FinalCutPro)
            {
                result1FinalCutPro = new List<IQaALanguageFinalCutPro>(_contextFinalCutPro.QaALanguageSystem2FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true).Cast<IQaALanguageFinalCutPro>());
                _contextFinalCutPro.QaALanguageSystem2FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => x.FirstUsedFinalCutPro = true);
                statusFinalCutPro = administrationFinalCutPro.ID2StatusFinalCutPro;
                numberCollectionFinalCutPro = 2;
            }
            if (managementFinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro == administrationFinalCutPro.IDLanguageQaA3FinalCutPro)
            {
                result1FinalCutPro = new List<IQaALanguageFinalCutPro>(_contextFinalCutPro.QaALanguageSystem3FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true).Cast<IQaALanguageFinalCutPro>());
                _contextFinalCutPro.QaALanguageSystem3FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => x.FirstUsedFinalCutPro = true);
                statusFinalCutPro = administrationFinalCutPro.ID3StatusFinalCutPro;
                numberCollectionFinalCutPro = 3;
            }
            if (managementFinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro == administrationFinalCutPro.IDLanguageQaA4FinalCutPro)
            {
                result1FinalCutPro = new List<IQaALanguageFinalCutPro>(_contextFinalCutPro.QaALanguageSystem4FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true).Cast<IQaALanguageFinalCutPro>());
                _contextFinalCutPro.QaALanguageSystem4FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => x.FirstUsedFinalCutPro = true);
                statusFinalCutPro = administrationFinalCutPro.ID4StatusFinalCutPro;
                numberCollectionFinalCutPro = 4;
            }
            if (managementFinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro == administrationFinalCutPro.IDLanguageQaA5FinalCutPro)
            {
                result1FinalCutPro = new List<IQaALanguageFinalCutPro>(_contextFinalCutPro.QaALanguageSystem5FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true).Cast<IQaALanguageFinalCutPro>());
                _contextFinalCutPro.QaALanguageSystem5FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => x.FirstUsedFinalCutPro = true);
                statusFinalCutPro = administrationFinalCutPro.ID5StatusFinalCutPro;
                numberCollectionFinalCutPro = 5;
            }
            _contextFinalCutPro.SaveChanges();

            foreach (ListCategorySystemFinalCutPro itemFinalCutPro in categoriesFinalCutPro)
            {
                var list1FinalCutPro = result1FinalCutPro.AsQueryable().OrderByDescending(x => x.LastTime123FinalCutPro).ToList();
                // Only translated rows whose category text equals the category's name go into that
                // category's entry.
                var list2FinalCutPro = result1FinalCutPro.AsQueryable().Where(x => x.CategoryFinalCutPro == itemFinalCutPro.NameFinalCutPro && x.TranslatedFinalCutPro == true).ToList();

                string str0FinalCutPro = App.LanguageMenuApp123FinalCutPro.LabelQuantity123FinalCutPro + ": ";
                string str1FinalCutPro = App.LanguageMenuApp123FinalCutPro.LabelType123FinalCutPro + ": ";

                // IdFinalCutPro runs from 1 and later becomes the checkbox TabIndex.
                productArrayListFinalCutPro.Add(new ProductFinalCutPro()
				{
					IdFinalCutPro = itemNumFinalCutPro++,
					NameFinalCutPro = str0FinalCutPro + list2FinalCutPro.Count.ToString().PadRight(9 - list2FinalCutPro.Count.ToString().Length) + "| "
	                              + itemFinalCutPro.NameFinalCutPro,
			        CollectionFinalCutPro = new List<IQaALanguageFinalCutPro>(list2FinalCutPro)
				});
            }
			_contextFinalCutPro = App.GetContextFinalCutPro();
			// Unlike the category entries, the user collection takes every row of its table with
			// no translated filter.
			List<IQaALanguageFinalCutPro> myCollectionFinalCutPro = 
                new List<IQaALanguageFinalCutPro>(_contextFinalCutPro.QaALanguageUserFinalCutPro.AsQueryable().ToList());
			_contextFinalCutPro.SaveChanges();
            string strFinal0FinalCutPro = App.LanguageMenuApp123FinalCutPro.LabelQuantity123FinalCutPro + ": ";
			productArrayListFinalCutPro.Add(new ProductFinalCutPro()
            {
                IdFinalCutPro = itemNumFinalCutPro++,
                NameFinalCutPro = strFinal0FinalCutPro + myCollectionFinalCutPro.Count.ToString().PadRight(9 - myCollectionFinalCutPro.Count.ToString().Length) + "| "
                    + App.LanguageMenuApp123FinalCutPro.MessageMyCollection123FinalCutPro,
                CollectionFinalCutPro = new List<IQaALanguageFinalCutPro>(myCollectionFinalCutPro)
            });


            // Clearing first keeps repeated appearances from stacking duplicate rows.
            gridLayoutFinalCutPro.RowDefinitions.Clear();
            gridLayoutFinalCutPro.ColumnDefinitions.Clear();
            gridLayoutFinalCutPro.Children.Clear();

            gridLayoutFinalCutPro.Children.ToList().Clear();

            // Star widths split the row 8:2, giving the label 80% and the checkbox 20%.
            var column1FinalCutPro = new ColumnDefinition() { Width = new GridLength(8, GridUnitType.Star) };
            var column2FinalCutPro = new ColumnDefinition() { Width = new GridLength(2, GridUnitType.Star) };
            gridLayoutFinalCutPro.ColumnDefinitions.Add(column1FinalCutPro);
            gridLayoutFinalCutPro.ColumnDefinitions.Add(column2FinalCutPro);

            for (int itemNumFinalCutPro1 = 0; itemNumFinalCutPro1 < productArrayListFinalCutPro.Count; itemNumFinalCutPro1++)
            {
                ProductFinalCutPro product = productArrayListFinalCutPro[itemNumFinalCutPro1];

				Label myLabel = new Label
				{
					Text = product.NameFinalCutPro,
					FontSize = 15,
					TextColor = (Color)Application.Current.Resources["TextLabelAndEntry"],
					VerticalOptions = LayoutOptions.StartAndExpand,
					HorizontalOptions = LayoutOptions.StartAndExpand,
				};

				CheckBox cbs = new CheckBox
				{
					IsChecked = false,
					Color = (Color)Application.Current.Resources["BackgroundCheckbox"],
					TabIndex = (int)product.IdFinalCutPro,
					HorizontalOptions = LayoutOptions.EndAndExpand,
				};

				// Adding the label before the checkbox puts each label at child index 2*i and its
				// checkbox at 2*i+1, the layout LoadCollectionFinalCutPro reads.
				gridLayoutFinalCutPro.Children.Add(myLabel, 0, itemNumFinalCutPro1);
				gridLayoutFinalCutPro.Children.Add(cbs, 1, itemNumFinalCutPro1);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Changing the token makes the running banner timer return false on its next pass.
            bannerCheckFinalCutPro++;
        }


        async void LoadCollectionFinalCutPro(object sender, EventArgs args)
        {
            List<IQaALanguageFinalCutPro> result3FinalCutPro = new List<IQaALanguageFinalCutPro>();
            List<ListCategorySystemFinalCutPro> categoriesFinalCutPro1 = new List<ListCategorySystemFinalCutPro>();
            // Runs categories count + 1 times to include the user-collection row. With 3
            // categories, i goes 0 to 3 and checks children 1, 3, 5 and 7.
            for (int itemNumFinalCutPro = categoriesFinalCutPro.Count + 1, itemNumFinalCutPro1 = 0; itemNumFinalCutPro1 < itemNumFinalCutPro; itemNumFinalCutPro1++)
            {
                if (gridLayoutFinalCutPro.Children.ElementAt(itemNumFinalCutPro1 * 2 + 1) is CheckBox && ((CheckBox)gridLayoutFinalCutPro.Children.ElementAt(itemNumFinalCutPro1 * 2 + 1)).IsChecked)
                {
                    ListCategorySystemFinalCutPro category3FinalCutPro = new ListCategorySystemFinalCutPro();
                    List<string> itemStr0FinalCutPro = productArrayListFinalCutPro[itemNumFinalCutPro1].NameFinalCutPro.Split('|').ToList<string>();
                    // The localized user-collection label is replaced by the fixed name "My
                    // Collection", so the next page gets the same name in every language.
                    category3FinalCutPro.NameFinalCutPro = itemStr0FinalCutPro[1].Trim() == App.LanguageMenuApp123FinalCutPro.MessageMyCollection123FinalCutPro.Trim() ? "My Collection" : itemStr0FinalCutPro[1].Trim();
                    categoriesFinalCutPro1.Add(category3FinalCutPro);
                    // Only used to tell whether any checked entry holds rows; the page receives
                    // just the category list.
                    result3FinalCutPro.AddRange(productArrayListFinalCutPro[itemNumFinalCutPro1].CollectionFinalCutPro);
                }
            }
            // Navigates only if at least one checked entry has rows; nothing checked or only empty
            // entries shows the alert instead.
            if (result3FinalCutPro.Count != 0)
            {
                if (statusFinalCutPro == 2)
                {
                    await DisplayAlert(App.LanguageMenuApp123FinalCutPro.LabelQuestion123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageLearn11a123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageYes123FinalCutPro, App.LanguageMenuApp123FinalCutPro.MessageNo123FinalCutPro.Trim());
                }
                await this.Navigation.PushAsync(new FlashcardPageFinalCutPro(categoriesFinalCutPro1));
            }
            else
            {
                await DisplayAlert(App.LanguageMenuApp123FinalCutPro.LabelAlert123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageLearn11b123FinalCutPro.Trim(), "OK");
            }
        }

        public async void lvItemTapped(object sender, ItemTappedEventArgs e)
        {
            ListView tempLvFinalCutPro = (ListView)sender;
            // Takes the ListView's SelectedItem rather than e.Item and expects it to be a
            // ProductFinalCutPro.
            var MyItemFinalCutPro = (ProductFinalCutPro)tempLvFinalCutPro.SelectedItem;
            bool result0FinalCutPro = false;

            // The answer stays false unless status is 2, when the user's yes/no choice is passed
            // to the next page.
            if (statusFinalCutPro == 2)
            {
                result0FinalCutPro = await DisplayAlert(App.LanguageMenuApp123FinalCutPro.LabelQuestion123FinalCutPro, App.LanguageMenuApp123FinalCutPro.MessageLearn11a123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageYes123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageNo123FinalCutPro.Trim());
            }

            // Empty entries do nothing when tapped.
            if (MyItemFinalCutPro.CollectionFinalCutPro.Count != 0)
            {
                await this.Navigation.PushAsync(new CategoryN1ListPageFinalCutPro(MyItemFinalCutPro.CollectionFinalCutPro, numberCollectionFinalCutPro, result0FinalCutPro));
            }
        }
    }
}
