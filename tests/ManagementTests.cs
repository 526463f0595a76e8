/*
 * Covers the Management page and its My Collection pages. Helpers reach the pages by tapping from
 * Home, fill Entries and Editors by name, and read or set the due time (LastTime123FinalCutPro) of
 * the English table's first card, chosen by lowest GUID so both helpers touch the same row. The
 * interval tests set that due time before saving and then check whether saving moved it. Import
 * hands a file path to the app through FINALCUTPRO_PICK_FILE for one tap only, and the variable is
 * cleared afterwards so it does not leak into a later test.
 */
using System;
using System.IO;
using System.Linq;
using FinalCutPro.Entity;
using Host;
using Xamarin.Forms;
using Xunit;

namespace FinalCutPro.Tests
{
    public class ManagementTests : AppFixture
    {
        static LanguageMenuApp123FinalCutPro Texts => App.LanguageMenuApp123FinalCutPro;

        void OpenManagement()
        {
            Start();
            Tap(Texts.MenuManagement123FinalCutPro);
        }

        void OpenMyCollection()
        {
            OpenManagement();
            Tap("btAddFlashcardFinalCutPro");
        }

        static void Type(string entryName, string text) => Named<Entry>(entryName).Text = text;

        static void AddCard(string question, string answer)
        {
            Tap("btAddFlashcard");
            Named<Editor>("editorQuestion").Text = question;
            Named<Editor>("editorAnswer").Text = answer;
            Tap("btSave");
        }

        static void Import(string path)
        {
            Environment.SetEnvironmentVariable("FINALCUTPRO_PICK_FILE", path);
            try { Tap("btImport"); }
            finally { Environment.SetEnvironmentVariable("FINALCUTPRO_PICK_FILE", null); }
        }

        static DateTime DueOfFirstCard()
        {
            using (var db = Db())
                return db.QaALanguageEngSystemFinalCutPro.OrderBy(x => x.GUIDFinalCutPro).First().LastTime123FinalCutPro;
        }

        static void SetDueOfFirstCard(DateTime due)
        {
            using (var db = Db())
            {
                db.QaALanguageEngSystemFinalCutPro.OrderBy(x => x.GUIDFinalCutPro).First().LastTime123FinalCutPro = due;
                db.SaveChanges();
            }
        }

        [Fact]
        public void ManagementShowsTheIntervalsAndSaveStoresChangedOnesAndMovesDueTimes()
        {
            OpenManagement();
            // Due 10 minutes ahead. After Again changes from 20 to 40, the assertion below expects
            // this card to be 19 to 20 minutes ahead.
            SetDueOfFirstCard(DateTime.Now.AddMinutes(10));
            Assert.IsType<ManagementPageFinalCutPro>(Shown);
            // The Entries appear in page order with the seeded intervals: Again 20 minutes, Hard 2
            // hours, Good 7 days, Obvious 30 days.
            Assert.Equal(new[] { "20", "2", "7", "30" }, Phone.Elements(Shown).OfType<Entry>().Select(e => e.Text));

            Type("entryButtonAgainFinalCutPro", "40");
            Type("entryButtonHardFinalCutPro", "3");
            Tap("btSaveOptionsFinalCutPro");

            using (var db = Db())
            {
                var stored = db.Management123FinalCutPro.Single();
                // Good and Obvious were not typed in, so they keep 7 and 30.
                Assert.Equal((40, 3, 7, 30), (stored.ButtonAgain123FinalCutPro, stored.ButtonHard123FinalCutPro, stored.ButtonGood123FinalCutPro, stored.ButtonObvious123FinalCutPro));
            }
            // The lower bound leaves up to a minute for the time that passes between the save and
            // this read.
            Assert.InRange((DueOfFirstCard() - DateTime.Now).TotalMinutes, 19, 20);
            Assert.Empty(Phone.Alerts);
        }

        [Fact]
        public void OutOfRangeOrLettersInAnIntervalAreRefused()
        {
            OpenManagement();
            var due = DateTime.Now.AddMinutes(10);
            SetDueOfFirstCard(due);

            // 121 is refused for Again, and the whole save is dropped: Hard's valid 3 is not
            // stored either, and the due time stays exactly as set.
            Type("entryButtonAgainFinalCutPro", "121");
            Type("entryButtonHardFinalCutPro", "3");
            Tap("btSaveOptionsFinalCutPro");

            Assert.Equal(Texts.LabelAlert123FinalCutPro.Trim() + ": " + Texts.MessageManagement1b123FinalCutPro.Trim(), Phone.Alerts.Single());
            using (var db = Db())
                Assert.Equal((20, 2), (db.Management123FinalCutPro.Single().ButtonAgain123FinalCutPro, db.Management123FinalCutPro.Single().ButtonHard123FinalCutPro));
            Assert.Equal(due, DueOfFirstCard());

            // An Entry text containing a letter does not replace the current text: typing "12a"
            // after "12" leaves "12".
            Type("entryButtonAgainFinalCutPro", "12");
            Type("entryButtonAgainFinalCutPro", "12a");

            Assert.Equal("12", Named<Entry>("entryButtonAgainFinalCutPro").Text);
        }

        [Fact]
        public void MyCollectionAddsEditsAndDeletesCards()
        {
            OpenMyCollection();
            Assert.IsType<ManagementFlashcardPageFinalCutPro>(Shown);

            // After a save the app returns to the collection page with the new row.
            AddCard("What is a J-cut?", "Audio leads the video.");

            Assert.IsType<ManagementFlashcardPageFinalCutPro>(Shown);
            Assert.Equal(new[] { "What is a J-cut?" }, Phone.Rows(List()));
            using (var db = Db())
                Assert.Equal("My Collection", db.QaALanguageUserFinalCutPro.Single().CategoryFinalCutPro);
            Phone.Back();
            Tap("btSave");
            Assert.Equal(new[] { "What is a J-cut?" }, Phone.Rows(List()));

            // Row 0 opens with the stored answer. Saving edits that card in place, because the
            // table still holds a single row afterwards.
            Phone.TapRow(List(), 0);
            Assert.Equal("Audio leads the video.", Named<Editor>("editorAnswer").Text);
            Named<Editor>("editorQuestion").Text = "What is an L-cut?";
            Tap("btSave");

            Assert.Equal(new[] { "What is an L-cut?" }, Phone.Rows(List()));
            using (var db = Db())
                Assert.Equal("What is an L-cut?", db.QaALanguageUserFinalCutPro.Single().QuestionFinalCutPro);

            Phone.TapRow(List(), 0);
            Tap("btDelete");

            Assert.Empty(Phone.Rows(List()));
            using (var db = Db())
                Assert.Empty(db.QaALanguageUserFinalCutPro);
        }

        [Fact]
        public void ExportedFileImportsItsCardsAgain()
        {
            OpenMyCollection();
            AddCard("What is a J-cut?", "Audio leads the video.");

            Tap("btExport");
            // Export writes FinalCutPro.aiw into the device folder. Importing it adds its card
            // again, which gives two rows with the same question and answer.
            var file = Path.Combine(DeviceFolder, "FinalCutPro.aiw");
            Assert.True(File.Exists(file));
            Import(file);

            Assert.Equal(new[] { "What is a J-cut?", "What is a J-cut?" }, Phone.Rows(List()));
            using (var db = Db())
                Assert.All(db.QaALanguageUserFinalCutPro, x => Assert.Equal("Audio leads the video.", x.AnswerFinalCutPro));
            // StartsWith allows more text after the import message in the same alert.
            Assert.StartsWith(Texts.LabelAlert123FinalCutPro.Trim() + ": " + Texts.MessageImport123FinalCutPro.Trim(), Phone.Alerts.Last());
        }

        [Fact]
        public void ImportOfAFileThatIsNotAnExportShowsTheErrorAlert()
        {
            OpenMyCollection();
            var file = Path.Combine(DeviceFolder, "notes.txt");
            File.WriteAllText(file, "not an export");

            Import(file);

            // This alert has the title "ERROR" and an untrimmed message, unlike the other alerts,
            // and the import adds no card.
            Assert.Equal("ERROR: " + Texts.MessageFileError123FinalCutPro, Phone.Alerts.Single());
            using (var db = Db())
                Assert.Empty(db.QaALanguageUserFinalCutPro);
        }
    }
}
