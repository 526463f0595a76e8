/*
 * Checks the Progress page charts, which count cards by due group for the selected flashcard
 * language, for each category and for My collection. Each test sets due times as offsets from now
 * that fall inside one group under the seeded intervals, then opens the page. Chart reads each
 * chart as its title label plus its entry values in the order Again, Hard, Easy, Obvious.
 */
using System;
using System.Linq;
using FinalCutPro.Entity;
using Microcharts.Forms;
using Xamarin.Forms;
using Xunit;

namespace FinalCutPro.Tests
{
    public class ProgressTests : AppFixture
    {
        // Due times inside each group with the seeded intervals (Again 20 min, Hard 2 h, Easy 7 days, Obvious 30 days), and one past them all.
        static readonly TimeSpan Again = TimeSpan.FromHours(-1), Hard = TimeSpan.FromHours(1), Easy = TimeSpan.FromDays(3), Obvious = TimeSpan.FromDays(20), None = TimeSpan.FromDays(60);

        // "title: Again Hard Easy Obvious" of the i-th chart.
        static string Chart(int i) =>
            Named<Label>($"NameChart{i}FinalCutPro").Text + ": " + string.Join(" ", Named<ChartView>($"Chart{i}FinalCutPro").Chart.Entries.Select(e => e.Value));

        static void OpenProgress()
        {
            Tap(App.LanguageMenuApp123FinalCutPro.MenuProgress123FinalCutPro);
            Assert.IsType<ProgressPageFinalCutPro>(Shown);
        }

        [Fact]
        public void ProgressChartsTheDueGroupsOfTheSelectedLanguageEachCategoryAndMyCollection()
        {
            Start();
            // Cards 1-4 Editing, 5-8 Formats, 9-12 Colour and Audio.
            var due = new[] { Again, Hard, Easy, Obvious, Again, Again, Hard, None, Easy, Obvious, Obvious, None };
            using (var db = Db())
            {
                foreach (var card in db.QaALanguageEngSystemFinalCutPro)
                    card.LastTime123FinalCutPro = DateTime.Now + due[card.GUIDFinalCutPro - 1];
                db.QaALanguageUserFinalCutPro.Add(new QaALanguageUserFinalCutPro { QuestionFinalCutPro = "q1", LastTime123FinalCutPro = DateTime.Now + Obvious });
                // q2 keeps the default due time, which is long past, so it counts as Again. With
                // q1 in Obvious, My collection reads 1 0 0 1.
                db.QaALanguageUserFinalCutPro.Add(new QaALanguageUserFinalCutPro { QuestionFinalCutPro = "q2" });
                db.SaveChanges();
            }

            OpenProgress();

            // Again cards 1, 5, 6 give 3; Hard cards 2, 7 give 2; Easy cards 3, 9 give 2; Obvious
            // cards 4, 10, 11 give 3. Cards 8 and 12 fall past every group. The first chart's
            // title is empty.
            Assert.Equal(": 3 2 2 3", Chart(0));
            Assert.Equal("Editing: 1 1 1 1", Chart(1));
            Assert.Equal("Formats: 2 1 0 0", Chart(2));
            Assert.Equal("Colour and Audio: 0 0 1 2", Chart(3));
            Assert.Equal("My collection: 1 0 0 1", Chart(4));
            // The My collection chart is 250 high, and the next chart has height 0.
            Assert.Equal(250, Named<ChartView>("Chart4FinalCutPro").HeightRequest);
            Assert.Equal(0, Named<ChartView>("Chart5FinalCutPro").HeightRequest);
        }

        [Fact]
        public void AnotherSelectedSlotCountsOnlyItsTranslatedCardsAndMarksThemUsed()
        {
            Start();
            using (var db = Db())
            {
                // Flashcard language 3 is put into slot 3. Cards 1 to 3 are translated, card 2 is
                // due in Hard and the others in Again, and card 4 stays untranslated.
                db.Management123FinalCutPro.Single().IDSelectedLanguageFlashcard123FinalCutPro = 3;
                db.ListTableSystem123FinalCutPro.Single().IDLanguageQaA3FinalCutPro = 3;
                foreach (var card in db.QaALanguageSystem3FinalCutPro.Where(x => x.GUIDFinalCutPro <= 4))
                {
                    card.TranslatedFinalCutPro = card.GUIDFinalCutPro <= 3;
                    card.LastTime123FinalCutPro = DateTime.Now + (card.GUIDFinalCutPro == 2 ? Hard : Again);
                }
                db.SaveChanges();
            }

            OpenProgress();

            // Cards 1 and 3 give 2 Again and card 2 gives 1 Hard. Card 4 is not counted because it
            // is not translated.
            Assert.Equal(": 2 1 0 0", Chart(0));
            Assert.Equal("Editing: 2 1 0 0", Chart(1));
            using (var db = Db())
                Assert.Equal(new[] { 1, 2, 3 }, db.QaALanguageSystem3FinalCutPro.Where(x => x.FirstUsedFinalCutPro).Select(x => x.GUIDFinalCutPro).OrderBy(x => x).ToArray());
        }
    }
}
