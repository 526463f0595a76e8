using FinalCutPro.DataContext;
using FinalCutPro.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FinalCutPro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchPageFinalCutPro : ContentPage
    {
        private AppDbContext _contextFinalCutPro;

        /// <summary>
        /// The cards listed by the last search, in list order. A tapped row opens its card among
        /// these.
        /// </summary>
        private List<IQaALanguageFinalCutPro> matchesFinalCutPro = new List<IQaALanguageFinalCutPro>();

        public SearchPageFinalCutPro()
        {
            InitializeComponent();

            Title = App.LanguageMenuApp123FinalCutPro.MenuSearch123FinalCutPro;
            entrySearchFinalCutPro.Placeholder = App.LanguageMenuApp123FinalCutPro.LabelSearchQuestion123FinalCutPro;
            btSearchFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.ButtonSearch123FinalCutPro;
            lblResultFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.LabelSearchResult123FinalCutPro;
        }

        /// <summary>
        /// The main page is replaced rather than popped. Returning true suppresses the default back
        /// handling.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Application.Current.MainPage = new MainPageFinalCutPro();
            return true;
        }

        /// <summary>
        /// Lists the translated cards of the selected flashcard language, then My Collection, whose
        /// question contains the typed text in any case. Empty text lists nothing.
        /// </summary>
        private void SearchQuestionFinalCutPro(object sender, EventArgs args)
        {
            var textFinalCutPro = entrySearchFinalCutPro.Text;
            matchesFinalCutPro = new List<IQaALanguageFinalCutPro>();

            if (!string.IsNullOrEmpty(textFinalCutPro))
            {
                _contextFinalCutPro = App.GetContextFinalCutPro();
                var management = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault();
                var listTableSystem = _contextFinalCutPro.ListTableSystem123FinalCutPro.ToList().Take(1).SingleOrDefault();
                var selectedFinalCutPro = management.IDSelectedLanguageFlashcard123FinalCutPro;

                // The table is chosen as LearnSelectPageFinalCutPro chooses it: when several slots
                // match, the last one wins.
                // No match leaves only My Collection.
                var cardsFinalCutPro =
                    selectedFinalCutPro == listTableSystem.IDLanguageQaA5FinalCutPro ? _contextFinalCutPro.QaALanguageSystem5FinalCutPro.Where(x => x.TranslatedFinalCutPro == true).ToList<IQaALanguageFinalCutPro>() :
                    selectedFinalCutPro == listTableSystem.IDLanguageQaA4FinalCutPro ? _contextFinalCutPro.QaALanguageSystem4FinalCutPro.Where(x => x.TranslatedFinalCutPro == true).ToList<IQaALanguageFinalCutPro>() :
                    selectedFinalCutPro == listTableSystem.IDLanguageQaA3FinalCutPro ? _contextFinalCutPro.QaALanguageSystem3FinalCutPro.Where(x => x.TranslatedFinalCutPro == true).ToList<IQaALanguageFinalCutPro>() :
                    selectedFinalCutPro == listTableSystem.IDLanguageQaA2FinalCutPro ? _contextFinalCutPro.QaALanguageSystem2FinalCutPro.Where(x => x.TranslatedFinalCutPro == true).ToList<IQaALanguageFinalCutPro>() :
                    selectedFinalCutPro == listTableSystem.IDENGQaA1FinalCutPro ? _contextFinalCutPro.QaALanguageEngSystemFinalCutPro.Where(x => x.TranslatedFinalCutPro == true).ToList<IQaALanguageFinalCutPro>() :
                    new List<IQaALanguageFinalCutPro>();
                cardsFinalCutPro.AddRange(_contextFinalCutPro.QaALanguageUserFinalCutPro.ToList());

                matchesFinalCutPro = cardsFinalCutPro.Where(x => x.QuestionFinalCutPro.Contains(textFinalCutPro, StringComparison.OrdinalIgnoreCase)).ToList();
            }

            searchResultsFinalCutPro.ItemsSource = matchesFinalCutPro;
        }

        /// <summary>
        /// SearchFlashcardPageFinalCutPro finds the card by reference to its question string, so
        /// the tapped card's own string is handed on.
        /// </summary>
        public async void lvItemTapped(object sender, ItemTappedEventArgs e)
        {
            var itemFinalCutPro = (IQaALanguageFinalCutPro)e.Item;
            await Navigation.PushAsync(new SearchFlashcardPageFinalCutPro(matchesFinalCutPro, itemFinalCutPro.QuestionFinalCutPro));
        }
    }
}
