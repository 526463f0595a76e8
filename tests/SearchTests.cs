/*
 * Drives the search page and checks its results against the seeded database. Each test runs Start,
 * opens search from the home menu, and searches through the Search helper. The tests cover the
 * rows listed for a phrase, the card a tapped row opens with its counter, empty and unmatched
 * text, and which tables are searched once the selected language changes.
 */
using System.Linq;
using FinalCutPro.Entity;
using Host;
using Xamarin.Forms;
using Xunit;

namespace FinalCutPro.Tests
{
    public class SearchTests : AppFixture
    {
        /// <summary>
        /// Sets the entry text before tapping, so the empty string can be searched like any phrase.
        /// </summary>
        static void Search(string text)
        {
            Named<Entry>("entrySearchFinalCutPro").Text = text;
            Tap("btSearchFinalCutPro");
        }

        [Fact]
        public void TypedTextListsTheMatchingQuestionsAndATappedOneOpensItsCard()
        {
            Start();
            Tap(App.LanguageMenuApp123FinalCutPro.MenuSearch123FinalCutPro);

            // The search uses mixed case, yet every row must contain lowercase timeline, so
            // matching ignores case; two seeded English questions match.
            Search("TimeLine");

            var rows = Phone.Rows(List());
            Assert.Equal(2, rows.Count);
            Assert.All(rows, r => Assert.Contains("timeline", r));
            // The second row opens as card 2/2; next then wraps to the first row, shown as 1/2.
            Phone.TapRow(List(), 1);
            Assert.IsType<SearchFlashcardPageFinalCutPro>(Shown);
            Assert.Equal(rows[1], Named<Label>("lblRow1FinalCutPro").Text);
            // The answer comes from the English card with the same question, and Single requires
            // that question to be unique.
            using (var db = Db())
                Assert.Equal(db.QaALanguageEngSystemFinalCutPro.Single(x => x.QuestionFinalCutPro == rows[1]).AnswerFinalCutPro, Named<Label>("lblRow2FinalCutPro").Text);
            Assert.Equal("2/2", Named<Label>("lblCounter2FinalCutPro").Text);
            Tap("btNext2FinalCutPro");
            Assert.Equal(rows[0], Named<Label>("lblRow1FinalCutPro").Text);
            Assert.Equal("1/2", Named<Label>("lblCounter2FinalCutPro").Text);
        }

        [Fact]
        public void EmptyTextOrNoMatchListsNothing()
        {
            Start();
            Tap(App.LanguageMenuApp123FinalCutPro.MenuSearch123FinalCutPro);

            Search("timeline");
            // A search with matches runs first, so the empty search must clear the earlier rows.
            Search("");
            Assert.Empty(Phone.Rows(List()));

            Search("no such words");
            Assert.Empty(Phone.Rows(List()));
        }

        [Fact]
        public void SearchesTheSelectedLanguagesTranslatedCardsAndMyCollection()
        {
            Start();
            using (var db = Db())
            {
                // Pointing slot 3 and the flashcard language at language 2 makes the third
                // translation table the one searched.
                db.ListTableSystem123FinalCutPro.Single().IDLanguageQaA3FinalCutPro = 2;
                db.Management123FinalCutPro.Single().IDSelectedLanguageFlashcard123FinalCutPro = 2;
                var slot3 = db.QaALanguageSystem3FinalCutPro.Take(2).ToList();
                slot3[0].QuestionFinalCutPro = "[pl] timeline";
                slot3[0].TranslatedFinalCutPro = true;
                slot3[1].QuestionFinalCutPro = "untranslated timeline";
                db.QaALanguageUserFinalCutPro.Add(new QaALanguageUserFinalCutPro { QuestionFinalCutPro = "my timeline", AnswerFinalCutPro = "a" });
                db.SaveChanges();
            }
            Tap(App.LanguageMenuApp123FinalCutPro.MenuSearch123FinalCutPro);

            Search("timeline");

            // Only the translated slot-3 row and the user's own row are listed, in that order;
            // English cards and untranslated rows are left out.
            Assert.Equal(new[] { "[pl] timeline", "my timeline" }, Phone.Rows(List()));
        }
    }
}
