/*
 * Checks what Start produces on a new database and on one that already exists. The first test
 * starts under a Polish locale string and expects seeded tables, management defaults, and home
 * buttons labelled in the loaded menu language rather than English. The second test edits a seeded
 * card between two Starts and expects both the edit and the row count to survive.
 */
using System.IO;
using System.Linq;
using Host;
using Xamarin.Forms;
using Xunit;

namespace FinalCutPro.Tests
{
    public class StartTests : AppFixture
    {
        [Fact]
        public void FirstStartSeedsTheDatabaseAndShowsHomeWithTheMenuTextsOfTheDeviceLanguage()
        {
            Start("pl_PL.UTF-8");

            using (var db = Db())
            {
                Assert.Equal(3, db.LanguageSelectApp123FinalCutPro.Count());
                Assert.Equal(12, db.QaALanguageEngSystemFinalCutPro.Count());
                // All 12 rows of the fifth translation table exist, matching the 12 English cards,
                // but with no question yet.
                Assert.Equal(12, db.QaALanguageSystem5FinalCutPro.Count(x => x.QuestionFinalCutPro == null));
                Assert.True(db.Management123FinalCutPro.Single().FirstBuild123FinalCutPro);
                Assert.Equal(1, db.Management123FinalCutPro.Single().BannerTimer);
                // Menu language 2 follows from the pl_PL locale passed to Start.
                Assert.Equal(2, db.Management123FinalCutPro.Single().IDSelectedLanguageMenu123FinalCutPro);
                Assert.Equal(2, db.ListTableSystem123FinalCutPro.Single().ID2StatusFinalCutPro);
            }
            Assert.IsType<HomePageFinalCutPro>(Shown);
            // Buttons with empty text are skipped, leaving nine labelled ones; the first is Learn
            // in the loaded language, so it must differ from the English word.
            var texts = Phone.Elements(Shown).OfType<Button>().Select(b => b.Text).Where(t => !string.IsNullOrEmpty(t)).ToList();
            Assert.Equal(9, texts.Count);
            Assert.Equal(App.LanguageMenuApp123FinalCutPro.MenuLearn123FinalCutPro, texts[0]);
            Assert.NotEqual("Learn", texts[0]);
        }

        [Fact]
        public void SecondStartReusesTheDatabase()
        {
            Start();
            using (var db = Db())
            {
                db.QaALanguageEngSystemFinalCutPro.First().QuestionFinalCutPro = "kept";
                db.SaveChanges();
            }

            Start();

            using (var db = Db())
            {
                Assert.Equal(12, db.QaALanguageEngSystemFinalCutPro.Count());
                Assert.Equal("kept", db.QaALanguageEngSystemFinalCutPro.First().QuestionFinalCutPro);
            }
        }
    }
}
