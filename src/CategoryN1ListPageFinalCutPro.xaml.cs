/*
 * Shows a list of question items handed in by the caller and opens a card page at whichever item
 * is tapped. The constructor numbers the questions. Each appearance reloads the categories, builds
 * one summary entry per category and sets the list's source. It also drives the bound
 * IsSomethingVisible flag from the stored BannerTimer value, re-checked every 10 seconds. The
 * bannerCheckFinalCutPro counter ends that re-check on disappearance or the next appearance, and
 * openFinalCutPro limits navigation to one tap per appearance.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using FinalCutPro.DataContext;
using FinalCutPro.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FinalCutPro
{
	public partial class CategoryN1ListPageFinalCutPro : ContentPage, INotifyPropertyChanged
	{
		/// <summary>
		/// Rebuilt from scratch on each appearance, with one entry per stored category.
		/// </summary>
		List<ProductFinalCutPro> productArrayListFinalCutPro;
		AppDbContext _contextFinalCutPro;
		/// <summary>
		/// Starts empty and is only read here, filtered by category name and TranslatedFinalCutPro.
		/// </summary>
		List<IQaALanguageFinalCutPro> result1FinalCutPro = new List<IQaALanguageFinalCutPro>();
		List<ListCategorySystemFinalCutPro> categoriesFinalCutPro = new List<ListCategorySystemFinalCutPro>();
		/// <summary>
		/// Backs the visible list and is handed to the card page; the constructor replaces the
		/// empty default with the caller's list.
		/// </summary>
		List<IQaALanguageFinalCutPro> collectionFinalCutPro = new List<IQaALanguageFinalCutPro>();

		int numberCollectionFinalCutPro = 1;
		bool addToCollectionFinalCutPro = true;
		int statusFinalCutPro = 0;
		/// <summary>
		/// Tap gate: 0 lets a tap navigate, a tap raises it to 1, and OnAppearing sets it back to
		/// 0.
		/// </summary>
		short openFinalCutPro = 0;

		bool _isSomethingVisible;
		// Raised on each appearance and disappearance. A banner re-check runs only while this still
		// holds the value it started with.
		int bannerCheckFinalCutPro;
		/// <summary>
		/// The XAML binds to this; the setter raises PropertyChanged on every set, even when the
		/// value is unchanged.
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

		public event PropertyChangedEventHandler PropertyChanged;
		public void RaisePropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		async void OnButtonClicked(object sender, System.EventArgs args)
		{
			System.Console.WriteLine("----------------CLICK----------------");
		}//end onbuttonclicked

		/// <summary>
		/// Numbers the caller's own item objects in place, 1-based, so the third item's "Why?"
		/// becomes "3. Why?"; building a second page from the same list adds another prefix.
		/// </summary>
		public CategoryN1ListPageFinalCutPro (List<IQaALanguageFinalCutPro> collectionFinalCutPro, int numberCollectionFinalCutPro, Boolean addToCollectionFinalCutPro)
		{
			this.InitializeComponent ();
			// The title comes from the first item's category.
			this.Title = collectionFinalCutPro.FirstOrDefault ().CategoryFinalCutPro;
			this.collectionFinalCutPro = collectionFinalCutPro;
			this.numberCollectionFinalCutPro = numberCollectionFinalCutPro;
			this.addToCollectionFinalCutPro = addToCollectionFinalCutPro;

			int iFinalCutPro = 1;  
			collectionFinalCutPro.ForEach (x => {
				x.QuestionFinalCutPro = iFinalCutPro++ + ". " + x.QuestionFinalCutPro;
			});




		}

		protected override void OnAppearing()
		{

			// Returning from the card page reopens the tap gate.
			openFinalCutPro = 0;

			_contextFinalCutPro = App.GetContextFinalCutPro();
			categoriesFinalCutPro = _contextFinalCutPro.ListCategorySystemFinalCutPro.AsQueryable ().ToList ();
			_contextFinalCutPro.SaveChanges ();

			productArrayListFinalCutPro = new List<ProductFinalCutPro>();
			int jFinalCutPro = 1;


			_contextFinalCutPro = App.GetContextFinalCutPro();
			var management123FinalCutPro = _contextFinalCutPro.Management123FinalCutPro.ToList ().Take (1).SingleOrDefault ();
			_contextFinalCutPro.SaveChanges ();

			_contextFinalCutPro = App.GetContextFinalCutPro();
			var listTableSystem123FinalCutPro = _contextFinalCutPro.ListTableSystem123FinalCutPro.ToList ().Take (1).SingleOrDefault ();
			_contextFinalCutPro.SaveChanges ();

			for(int iFinalCutPro = 0; iFinalCutPro < categoriesFinalCutPro.Count; iFinalCutPro++) {
				var categoryStudy = categoriesFinalCutPro.ElementAt (iFinalCutPro); 

				result1FinalCutPro.ToList ().OrderByDescending (x => x.LastTime123FinalCutPro).AsQueryable();
				List<IQaALanguageFinalCutPro> result2FinalCutPro = result1FinalCutPro.Where (x => x.CategoryFinalCutPro  == categoryStudy.NameFinalCutPro && x.TranslatedFinalCutPro == true).ToList ();

				String textQuantityFinalCutPro = App.LanguageMenuApp123FinalCutPro.LabelQuantity123FinalCutPro+": ";
				String textTypeFinalCutPro = App.LanguageMenuApp123FinalCutPro.LabelType123FinalCutPro+": ";

				// Name is label, count padded to width 9 minus its digit count, "| ", category
				// name; count 5 gives "5" plus 7 spaces, count 12 gives "12" plus 5 spaces.
				productArrayListFinalCutPro.Add(new ProductFinalCutPro() {
					IdFinalCutPro = jFinalCutPro++,
					NameFinalCutPro = textQuantityFinalCutPro + result2FinalCutPro.Count.ToString ().PadRight(9 - result2FinalCutPro.Count.ToString().Length) + "| " + categoryStudy.NameFinalCutPro,
					CollectionFinalCutPro = new List<IQaALanguageFinalCutPro> (result2FinalCutPro) 
				});
			}

			// The list shows the constructor's collection, not the per-category entries built
			// above.
			searchResultsFinalCutPro.ItemsSource = collectionFinalCutPro;

			//The below code handles the visibility of the banner when the page appears.
			//It checks the Management123 BannerTimer value against 300 and sets the IsSomethingVisible property for binding purposes,
			//then starts a timer that repeats the check every 10 seconds.
			_contextFinalCutPro = App.GetContextFinalCutPro();
			// With the app-wide flag set, the banner is hidden and no re-check timer starts.
			if (App.showBanner == true)
			{
				Device.BeginInvokeOnMainThread(() =>
					{
						IsSomethingVisible = false;
					});

				// Makes the page its own binding source so IsSomethingVisible reaches the XAML.
				BindingContext = this;

			}
			else
			{
				_contextFinalCutPro = App.GetContextFinalCutPro();
				// Reads the first Management123 row; a BannerTimer of 300 shows the banner, 301
				// hides it.
				var showBanner = (_contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault()).BannerTimer <= 300;

                Device.BeginInvokeOnMainThread(() =>
                {
                    IsSomethingVisible = showBanner;
                });

                BindingContext = this;
                _contextFinalCutPro.SaveChanges();

				// Takes a token for this appearance; first appearance gives 1, then OnDisappearing
				// makes the counter 2, so the timer's next tick returns false and stops.
				int bannerCheck = ++bannerCheckFinalCutPro;
				async Task demoTimerFinalCutPro() {
					Device.StartTimer(TimeSpan.FromSeconds(10), () => {

						// Logs from the context held before the refresh on the next line.
						System.Console.WriteLine(" 10 SECOND INTERVAL: " + _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer.ToString());
						_contextFinalCutPro = App.GetContextFinalCutPro();
						// Reassigns the captured local, so the queued main-thread update sees the
						// newest value.
						showBanner = (_contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault()).BannerTimer <= 300;

						Device.BeginInvokeOnMainThread(() =>
						{
							IsSomethingVisible = showBanner;
						});

						_contextFinalCutPro.SaveChanges();
						BindingContext = this;

						// It repeats until the page disappears or appears again.
						return bannerCheck == bannerCheckFinalCutPro;
					});
				}
				// Task.Run only schedules the timer; the repeating work runs in the StartTimer
				// callback.
				Task.Run(demoTimerFinalCutPro);

			}//end else to check showbanner/demotimer

		}//end onappearing for category1 on appearing

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			// Invalidates the token held by any running banner timer.
			bannerCheckFinalCutPro++;
		}





		/// <summary>
		/// Opens the card page at the tapped position; only the first tap per appearance does
		/// anything.
		/// </summary>
		async public void lvItemTapped(object sender, ItemTappedEventArgs e)
		{

			if (openFinalCutPro == 0) {

				openFinalCutPro++;

				ListView selectedItemFinalCutPro = (ListView) sender;
				IQaALanguageFinalCutPro resultFinalCutPro = (IQaALanguageFinalCutPro) selectedItemFinalCutPro.SelectedItem;


				var inCategoryN1List = false;

				// Passes the whole collection with the tapped index as the starting card, and
				// false for inCategoryN1List.
				await Navigation.PushAsync (new CategoryN1CardPageFinalCutPro(collectionFinalCutPro, numberCollectionFinalCutPro, e.ItemIndex,inCategoryN1List));

			}//end open false if, else do nothing


		}//lvItemTapped



	}
}
