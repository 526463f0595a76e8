/*
 * Drives the Language page and checks what saving writes: the language ID held by slot 2, its
 * status number, the selected menu and flashcard languages, and the slot's card table.
 * SaveLanguages is the shared path: from Home it opens the page, sets three pickers by index and
 * taps save. One test runs the TranslateServer program on a free loopback port and points the app
 * at it through FINALCUTPRO_TRANSLATE_URL. It then fires the 25 s timer and polls the database
 * with Until, because the stored results appear only after the timer's work has finished.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Host;
using Xamarin.Forms;
using Xunit;

namespace FinalCutPro.Tests
{
    public class LanguageTests : AppFixture
    {
        /// <summary>From Home, Language: picks slot 2, then the menu and flashcard languages (index in their list), and saves.</summary>
        static void SaveLanguages(int slot2, int menu, int flashcard)
        {
            Tap(App.LanguageMenuApp123FinalCutPro.MenuLanguage123FinalCutPro);
            Named<Picker>("pickerLanguage2FinalCutPro").SelectedIndex = slot2;
            Named<Picker>("pickerFinalCutPro").SelectedIndex = menu;
            Named<Picker>("pickerFlashcardFinalCutPro").SelectedIndex = flashcard;
            Tap("btSaveOptionsFinalCutPro");
        }

        [Fact]
        public void SavingTheSecondLanguageSwitchesTheMenuTextsAndQueuesSlot2()
        {
            Start();

            // Index 1 in each picker is stored as language ID 2, as the assertions below show, so
            // picker indexes here run one below the IDs.
            SaveLanguages(1, 1, 1);

            Assert.IsType<HomePageFinalCutPro>(Shown);
            // The Home button and the flyout rows take the new menu language at once, without a
            // restart.
            Assert.Equal("Nauka", Named<Button>("btLearnFinalCutPro").Text);
            var flyout = (FlyoutMenuPageFinalCutPro)((FlyoutPage)Phone.App.MainPage).Flyout;
            Assert.Contains("Nauka", Phone.Rows(flyout.listViewFinalCutPro));
            using (var db = Db())
            {
                Assert.Equal(2, db.ListTableSystem123FinalCutPro.Single().IDLanguageQaA2FinalCutPro);
                // A status of 2 follows a save. The timer test later waits for the same field to
                // become 3 once every card of the slot is translated.
                Assert.Equal(2, db.ListTableSystem123FinalCutPro.Single().ID2StatusFinalCutPro);
                Assert.Equal(2, db.Management123FinalCutPro.Single().IDSelectedLanguageMenu123FinalCutPro);
                Assert.Equal(2, db.Management123FinalCutPro.Single().IDSelectedLanguageFlashcard123FinalCutPro);
            }
        }

        [Fact]
        public void ChangingASlotWithProgressAsksThenClearsAndQueuesItOnlyAfterYes()
        {
            Start();
            // Slot 2 gets ID 2 and the flashcard language ID 2, while the menu stays at index 0,
            // so the alert texts keep the language in use at Start.
            SaveLanguages(1, 0, 1);
            using (var db = Db())
            {
                // One translated card together with status 3 gives slot 2 progress. That progress
                // is what makes the next change of slot 2 ask before clearing.
                var card = db.QaALanguageSystem2FinalCutPro.First();
                card.QuestionFinalCutPro = "[pl] q";
                card.TranslatedFinalCutPro = true;
                db.ListTableSystem123FinalCutPro.Single().ID2StatusFinalCutPro = 3;
                db.SaveChanges();
            }

            // With the answer no, the slot must keep language ID 2 and its one translated card.
            Phone.AlertAnswer = false;
            SaveLanguages(2, 0, 1);

            // Alerts are recorded as title, colon, space, message, with both parts trimmed.
            Assert.Equal(App.LanguageMenuApp123FinalCutPro.LabelQuestion123FinalCutPro.Trim() + ": " + App.LanguageMenuApp123FinalCutPro.MessageLanguage1a123FinalCutPro.Trim(), Phone.Alerts.Single());
            using (var db = Db())
            {
                Assert.Equal(2, db.ListTableSystem123FinalCutPro.Single().IDLanguageQaA2FinalCutPro);
                Assert.Equal(1, db.QaALanguageSystem2FinalCutPro.Count(x => x.TranslatedFinalCutPro));
            }

            // SaveLanguages starts by tapping the Language entry on Home, so the test goes back
            // before trying again.
            Phone.Back();
            Phone.AlertAnswer = true;
            SaveLanguages(2, 0, 1);

            // Two alerts in total: the refused one and the same question asked again before the
            // yes.
            Assert.Equal(2, Phone.Alerts.Count);
            using (var db = Db())
            {
                // Picker index 2 stores ID 3, the status returns to 2 (queued), and every card of
                // the slot loses its text and its translated flag.
                Assert.Equal(3, db.ListTableSystem123FinalCutPro.Single().IDLanguageQaA2FinalCutPro);
                Assert.Equal(2, db.ListTableSystem123FinalCutPro.Single().ID2StatusFinalCutPro);
                Assert.Equal(0, db.QaALanguageSystem2FinalCutPro.Count(x => x.TranslatedFinalCutPro || x.QuestionFinalCutPro != null));
            }
        }

        [Fact]
        public void TheTimerStoresTheLastCardTranslatedThenMarksTheSlotDoneAndLearnListsThem()
        {
            // Port 0 makes the system pick a free loopback port. The listener is stopped at once
            // so the server process can bind that port.
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            var port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            // The server answers each query with "[" + tl + "] " in front of the text, which is
            // what the card assertions below expect.
            var server = Process.Start("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "TranslateServer.dll")}\" {port}");
            try
            {
                // The variable is process-wide, so the finally block clears it and later tests do
                // not keep the address of a killed server.
                Environment.SetEnvironmentVariable("FINALCUTPRO_TRANSLATE_URL", "http://127.0.0.1:" + port);
                Start();
                SaveLanguages(1, 0, 1);
                using (var db = Db())
                {
                    // Every card except GUID 12 is marked translated with a "seeded" text, so only
                    // card 12 is left for the timer, and any card the server rewrote would show
                    // its prefix instead.
                    foreach (var card in db.QaALanguageSystem2FinalCutPro.Where(x => x.GUIDFinalCutPro != 12))
                    {
                        card.QuestionFinalCutPro = card.AnswerFinalCutPro = "[pl] seeded";
                        card.TranslatedFinalCutPro = true;
                    }
                    db.SaveChanges();
                }

                // The first tick translates card 12. The second tick finds nothing left and sets
                // status 3. Each wait lasts up to about a minute.
                Phone.FireTimers(TimeSpan.FromSeconds(25));
                Until(() => Db().QaALanguageSystem2FinalCutPro.Single(x => x.GUIDFinalCutPro == 12).TranslatedFinalCutPro);
                Phone.FireTimers(TimeSpan.FromSeconds(25));
                Until(() => Db().ListTableSystem123FinalCutPro.Single().ID2StatusFinalCutPro == 3);

                using (var db = Db())
                {
                    var english = db.QaALanguageEngSystemFinalCutPro.Single(x => x.GUIDFinalCutPro == 12);
                    var card = db.QaALanguageSystem2FinalCutPro.Single(x => x.GUIDFinalCutPro == 12);
                    // Question and answer were both taken from English card 12 and came back with
                    // the server's prefix.
                    Assert.Equal("[pl] " + english.QuestionFinalCutPro, card.QuestionFinalCutPro);
                    Assert.Equal("[pl] " + english.AnswerFinalCutPro, card.AnswerFinalCutPro);
                }
                Tap(App.LanguageMenuApp123FinalCutPro.MenuLearn123FinalCutPro);
                // The count is the text between the first ':' and the first '|'. For example,
                // "Editing: 4 | x" splits into "Editing", " 4 ", " x", and int.Parse accepts " 4 "
                // with its spaces.
                var counts = Phone.Elements(Shown).OfType<Label>().Where(l => l.Text?.Contains("|") == true).Select(l => int.Parse(l.Text.Split(':', '|')[1])).ToList();
                // The twelve cards give four per category in the first three labels, and the
                // fourth label counts none.
                Assert.Equal(new[] { 4, 4, 4, 0 }, counts);
            }
            finally
            {
                server.Kill();
                Environment.SetEnvironmentVariable("FINALCUTPRO_TRANSLATE_URL", null);
            }
        }

        [Fact]
        public void AFlashcardLanguageInNoSlotGetsNoSlotsCardsEvenWhenSlot2HoldsEnglish()
        {
            Start();
            using (var db = Db())
            {
                // Slot 2 holds English with every card translated, yet flashcard language 3 is in
                // no slot. Every page must then show zero of those cards.
                db.ListTableSystem123FinalCutPro.Single().IDLanguageQaA2FinalCutPro = 1;
                foreach (var card in db.QaALanguageSystem2FinalCutPro)
                {
                    card.QuestionFinalCutPro = card.AnswerFinalCutPro = "timeline";
                    card.TranslatedFinalCutPro = true;
                }
                db.Management123FinalCutPro.Single().IDSelectedLanguageFlashcard123FinalCutPro = 3;
                db.SaveChanges();
            }
            var texts = App.LanguageMenuApp123FinalCutPro;
            // Replacing MainPage returns to Home without going back through the navigation stack.
            void Home() => Phone.App.MainPage = new MainPageFinalCutPro();
            // The count is the first word after the colon. For example, "Quantity: 0 cards" gives
            // "0".
            IEnumerable<string> Counts() => Phone.Elements(Shown).OfType<Label>().Where(l => l.Text?.StartsWith(texts.LabelQuantity123FinalCutPro + ":") == true).Select(l => l.Text.Split(':')[1].Trim().Split(' ')[0]);
            // NotEmpty comes first because Assert.All passes on an empty sequence, which would
            // hide a page that shows no counts at all.
            void AllZero(IEnumerable<object> counts) { Assert.NotEmpty(counts); Assert.All(counts, count => Assert.Equal("0", count.ToString())); }
            var categories = new List<Entity.ListCategorySystemFinalCutPro> { new Entity.ListCategorySystemFinalCutPro { NameFinalCutPro = "Editing" } };

            Tap(texts.MenuLearn123FinalCutPro);
            AllZero(Counts());
            Home();
            Tap(texts.MenuFlashcards123FinalCutPro);
            AllZero(Counts());
            Home();
            Tap(texts.MenuCategory1_123FinalCutPro);
            // Category rows give the count between the first ':' and the first '|'.
            AllZero(Phone.Rows(List()).Select(row => row.Split(':', '|')[1].Trim()));
            Home();
            Tap(texts.MenuProgress123FinalCutPro);
            // Chart entry values are boxed so that their ToString can be compared with "0" like
            // the label texts.
            AllZero(Named<Microcharts.Forms.ChartView>("Chart0FinalCutPro").Chart.Entries.Select(e => (object)e.Value));
            Home();
            Tap(texts.MenuSearch123FinalCutPro);
            Named<Entry>("entrySearchFinalCutPro").Text = "timeline";
            Tap("btSearchFinalCutPro");
            Assert.Empty(Phone.Rows(List()));
            // The Learn and Flashcards pages are also built directly for a one-category list, not
            // only opened from the menu.
            Shown.Navigation.PushAsync(new LearnPageFinalCutPro(categories));
            AllZero(Counts());
            Shown.Navigation.PushAsync(new FlashcardPageFinalCutPro(categories));
            AllZero(Counts());
            // None of the pages visited may mark a slot 2 card as first used.
            using (var db = Db())
                Assert.DoesNotContain(db.QaALanguageSystem2FinalCutPro, card => card.FirstUsedFinalCutPro);
            Home();
            Tap(texts.MenuLanguage123FinalCutPro);
            // With slot 2 set to English, the flashcard picker offers English twice and nothing
            // for language 3.
            Assert.Equal(new[] { "English [English]", "English [English]" }, Named<Picker>("pickerFlashcardFinalCutPro").Items);
        }

        /// <summary>
        /// Polls up to 120 times, 500 ms apart, for about 60 s in all. It then checks once more, so
        /// a condition met during the last wait still passes.
        /// </summary>
        static void Until(Func<bool> done)
        {
            for (var i = 0; i < 120 && !done(); i++)
                Thread.Sleep(500);
            Assert.True(done());
        }
    }
}
