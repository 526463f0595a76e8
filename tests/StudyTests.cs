/*
 * Exercises the study flows on the seeded English cards. Learn and Flashcards reach cards through
 * a category page, then a due-group page. Categories browse numbered questions, and ads and the
 * banner run on shared counters and timers. The helpers read the shown page's check boxes and
 * labels by position. Editing loads the Editing category's cards in GUID order, applies an
 * optional change and saves, so tests can set due times before opening pages and compare stored
 * times afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Host;
using Xamarin.Forms;
using Xunit;

namespace FinalCutPro.Tests
{
    /// <summary>Learn, Flashcards, Categories, ads and banner (jobs 3, 4, 6 and 14).</summary>
    public class StudyTests : AppFixture
    {
        static Entity.LanguageMenuApp123FinalCutPro Menu => App.LanguageMenuApp123FinalCutPro;

        /// <summary>
        /// Positions count every check box on the page; on the due-group page, box 0 selects all
        /// groups and boxes 1 to 4 are the groups.
        /// </summary>
        static CheckBox Box(int n) => Phone.Elements(Shown).OfType<CheckBox>().ElementAt(n);

        static List<string> Labels() => Phone.Elements(Shown).OfType<Label>().Select(l => l.Text).ToList();

        static string Text(string name) => Named<Label>(name).Text;

        static void Load() => Tap("btLoadFinalCutPro");

        /// <summary>From Home: the first category on the select page, then the given due groups (1 Again .. 4 Obvious).</summary>
        static void OpenCards(string homeButton, params int[] groups)
        {
            Tap(homeButton);
            // Box 0 is the Editing category, the first in the seeded order.
            Box(0).IsChecked = true;
            Load();
            foreach (var group in groups)
                Box(group).IsChecked = true;
            Load();
        }

        /// <summary>
        /// Ordering by GUID keeps each index on the same card across calls; the change runs in the
        /// same context, so SaveChanges writes it.
        /// </summary>
        static List<Entity.QaALanguageEngSystemFinalCutPro> Editing(Action<List<Entity.QaALanguageEngSystemFinalCutPro>> change = null)
        {
            using (var db = Db())
            {
                var cards = db.QaALanguageEngSystemFinalCutPro.Where(c => c.CategoryFinalCutPro == "Editing").OrderBy(c => c.GUIDFinalCutPro).ToList();
                change?.Invoke(cards);
                db.SaveChanges();
                return cards;
            }
        }

        /// <summary>
        /// A minute either way absorbs the gap between this DateTime.Now and the one the app reads
        /// when rating.
        /// </summary>
        static void AssertNear(DateTime expected, DateTime actual) => Assert.InRange(actual, expected.AddMinutes(-1), expected.AddMinutes(1));

        /// <summary>
        /// Polls for up to ten seconds for timer-driven or background changes, failing the
        /// assertion on timeout.
        /// </summary>
        static void WaitFor(Func<bool> condition) => Assert.True(SpinWait.SpinUntil(condition, 10000));

        [Fact]
        public void LearnListsCategoriesThenDueGroupsThenCardsOneAtATime()
        {
            Start();
            Tap(Menu.MenuLearn123FinalCutPro);

            // Each category label carries its count between the first separator and the next; the
            // three seeded categories hold 4 each, and my collection holds 0.
            Assert.Equal(new[] { "4", "4", "4", "0" }, Labels().Select(t => t.Split(':', '|')[1].Trim()));
            Assert.EndsWith("| " + Menu.MessageMyCollection123FinalCutPro, Labels().Last());
            // Loading with nothing ticked stays on the page and raises a single alert.
            Load();
            Assert.Equal(Menu.LabelAlert123FinalCutPro.Trim() + ": " + Menu.MessageLearn11b123FinalCutPro.Trim(), Phone.Alerts.Single());

            Box(0).IsChecked = true;
            Load();
            Assert.IsType<LearnPageFinalCutPro>(Shown);
            Assert.Equal("Editing", Labels()[0]);
            Assert.EndsWith(Menu.ButtonAgain123FinalCutPro, Labels()[1]);
            Assert.StartsWith(Menu.LabelQuantity123FinalCutPro + ": 4 ", Labels()[1]);
            // Ticking box 0 must tick all four group boxes.
            Box(0).IsChecked = true;
            Assert.All(Enumerable.Range(1, 4), i => Assert.True(Box(i).IsChecked));
            Load();

            var cards = Editing();
            Assert.Equal(cards[0].QuestionFinalCutPro, Text("lblRow1FinalCutPro"));
            Assert.Equal(Menu.LabelShowAnswer123FinalCutPro, Text("lblRow2FinalCutPro"));
            var answer = Named<Label>("lblRow2FinalCutPro");
            // The answer label first shows the show-answer text and reveals the answer only when
            // tapped.
            Phone.Tap(answer);
            Assert.Equal(cards[0].AnswerFinalCutPro, answer.Text);
            Assert.Equal("1/4", Text("lblCounter2FinalCutPro"));
            Tap("btNext2FinalCutPro");
            Assert.Equal("2/4", Text("lblCounter2FinalCutPro"));
            Assert.Equal(cards[1].QuestionFinalCutPro, Text("lblRow1FinalCutPro"));
        }

        [Fact]
        public void DueGroupsCutAtAgainMinutesHardHoursAndEasyAndObviousDays()
        {
            Start();
            var now = DateTime.Now;
            // Due times 21 minutes, 3 hours, 8 days and 31 days ahead give Again 0 cards and each
            // other group 1, which shows where the group limits fall.
            var due = new[] { now.AddMinutes(21), now.AddHours(3), now.AddDays(8), now.AddDays(31) };
            Editing(cards => { for (var i = 0; i < 4; i++) cards[i].LastTime123FinalCutPro = due[i]; });

            Tap(Menu.MenuLearn123FinalCutPro);
            Box(0).IsChecked = true;
            Load();

            // Skip(1) drops the category title; each group label reads quantity: n ..., so the
            // first word after the colon is the count.
            Assert.Equal(new[] { "0", "1", "1", "1" }, Labels().Skip(1).Select(t => t.Split(':')[1].Trim().Split(' ')[0]));
        }

        [Fact]
        public void RatingStoresTheDueTimeInItsTableAndEmptyPilesGoBackWithTheAlert()
        {
            Start();
            OpenCards(Menu.MenuFlashcards123FinalCutPro, 1);
            Assert.Equal(Menu.LabelRemainingamount123FinalCutPro + ": 4", Text("lblCounter2FinalCutPro"));

            var now = DateTime.Now;
            var rated = new Dictionary<string, DateTime>();
            // Each button is paired with the due time it should store: Hard 2 hours, Easy 7 days,
            // Obvious 30 days.
            foreach (var (button, due) in new[] { ("btHardFinalCutPro", now.AddHours(2)), ("btEasyFinalCutPro", now.AddDays(7)), ("btObviousFinalCutPro", now.AddDays(30)), ("btEasyFinalCutPro", now.AddDays(7)) })
            {
                var question = Text("lblRow1FinalCutPro");
                Tap(button);
                rated[question] = due;
                // Until the last rating, the next question must not be one already rated, so each
                // rated card leaves the pile.
                if (rated.Count < 4)
                    Assert.DoesNotContain(Text("lblRow1FinalCutPro"), rated.Keys);
            }

            Assert.Equal(4, rated.Count);
            // All four Editing cards must be rated, each stored within a minute of its expected
            // time.
            Assert.All(Editing(), card => AssertNear(rated[card.QuestionFinalCutPro], card.LastTime123FinalCutPro));
            // Emptying the pile returns to the flashcard select page with one alert.
            Assert.IsType<FlashcardPageFinalCutPro>(Shown);
            Assert.Equal(Menu.LabelAlert123FinalCutPro.Trim() + ": " + Menu.MessageFlashcard21a123FinalCutPro.Trim(), Phone.Alerts.Single());

            // Back on the emptied card page, a rating goes back again.
            Phone.Back();
            Tap("btAgainFinalCutPro");
            Assert.IsType<FlashcardPageFinalCutPro>(Shown);
            Assert.Equal(2, Phone.Alerts.Count);
        }

        [Fact]
        public void PilesAreDrawnByWeightAndCardsLeaveOnlyWhenRatedEasier()
        {
            Start();
            // Card 3 gets a due time 10 days out, and the cards are then opened with groups 1 and
            // 4 ticked.
            var obvious = Editing(cards => cards[3].LastTime123FinalCutPro = DateTime.Now.AddDays(10))[3].QuestionFinalCutPro;
            OpenCards(Menu.MenuFlashcards123FinalCutPro, 1, 4);

            Assert.NotEqual(obvious, Text("lblRow1FinalCutPro"));
            // Rating Hard removes the first card, leaving 3.
            Tap("btHardFinalCutPro");
            Assert.Equal(Menu.LabelRemainingamount123FinalCutPro + ": 3", Text("lblCounter2FinalCutPro"));

            var seen = new List<string>();
            var now = DateTime.Now;
            // After 150 Again ratings the count must still read 3, so Again never removes a card;
            // the obvious card may show at most 49 times, under a third of the draws.
            for (var i = 0; i < 150; i++)
            {
                seen.Add(Text("lblRow1FinalCutPro"));
                Tap("btAgainFinalCutPro");
            }

            Assert.Equal(Menu.LabelRemainingamount123FinalCutPro + ": 3", Text("lblCounter2FinalCutPro"));
            Assert.InRange(seen.Count(q => q == obvious), 1, 49);
            // The last card rated Again is stored 20 minutes ahead.
            AssertNear(now.AddMinutes(20), Editing().Single(c => c.QuestionFinalCutPro == seen.Last()).LastTime123FinalCutPro);
        }

        [Fact]
        public void CategoriesListNumberedQuestionsAndCardsWithNextAndPrevious()
        {
            Start();
            Tap(Menu.MenuCategory1_123FinalCutPro);
            Assert.Equal(4, Phone.Rows(List()).Count);
            Assert.EndsWith("| Formats", Phone.Rows(List())[1]);

            Phone.TapRow(List(), 1);
            Assert.Equal("Formats", Shown.Title);
            var rows = Phone.Rows(List());
            Assert.Equal(4, rows.Count);
            Assert.StartsWith("2. ", rows[1]);

            Phone.TapRow(List(), 1);
            Assert.Equal(rows[1], Text("lblRow1FinalCutPro"));
            Assert.Equal("2/4", Text("lblCounter2FinalCutPro"));
            Tap("btNext2FinalCutPro");
            Assert.Equal(rows[2], Text("lblRow1FinalCutPro"));
            // From card 3/4, three previous taps step to 2, then 1, then wrap to the fourth card,
            // shown as 4/4.
            Tap("btPrev2FinalCutPro");
            Tap("btPrev2FinalCutPro");
            Tap("btPrev2FinalCutPro");
            Assert.Equal(rows[3], Text("lblRow1FinalCutPro"));
            Assert.Equal("4/4", Text("lblCounter2FinalCutPro"));
        }

        [Fact]
        public void AnAdIsAwaitedOnTheSixthViewThenOnAMultipleOfTheNewGapAtLeastThatGapPastTheLast()
        {
            Start();
            // The category counters as a fresh app has them; earlier tests have counted views.
            FieldInfo Field(string name) => typeof(AppConstantsFinalCutPro).GetField(name, BindingFlags.NonPublic | BindingFlags.Static);
            // With the counters at zero and the gap at 6, views are counted from the first next
            // tap.
            Field("_adCounterCategory").SetValue(null, 0);
            Field("lastCounterCategory").SetValue(null, 0);
            Field("randomNumberCategory").SetValue(null, 6);
            Tap(Menu.MenuCategory1_123FinalCutPro);
            Phone.TapRow(List(), 0);
            Phone.TapRow(List(), 0);

            int gap = 6, last = 0;
            var afterSeven = false;
            for (var view = 1; !afterSeven; view++)
            {
                var ads = Phone.AdsShown;
                Tap("btNext2FinalCutPro");
                // An ad is awaited when the view is a multiple of the current gap and at least one
                // gap past the last ad. Example: with gap 6 the ad comes at view 6; if the new gap
                // is 7, view 7 is short of 13, so the next ad comes at 14.
                var awaited = view % gap == 0 && view >= last + gap;
                Assert.True(awaited == Phone.AdsShown > ads, $"view {view}, gap {gap}, last ad at {last}");
                if (!awaited)
                    continue;
                // The loop ends after an ad that used gap 7, so both gap values have been
                // exercised.
                afterSeven = gap == 7;
                last = view;
                // After each ad, the app draws the next gap into this static field, and it must
                // stay in 6 to 7.
                gap = (int)Field("randomNumberCategory").GetValue(null);
                Assert.InRange(gap, 6, 7);
            }
        }

        [Fact]
        public void BannerCounterGrowsWhileTheAppRunsAndDecidesTheOverlay()
        {
            Start();
            int Counter() { using (var db = Db()) return db.Management123FinalCutPro.Single().BannerTimer; }
            // Waits for one five-second timer to be registered; firing it must raise the stored
            // counter by five.
            WaitFor(() => TimersOf(5) == 1);
            var start = Counter();
            Phone.FireTimers(TimeSpan.FromSeconds(5));
            Assert.Equal(start + 5, Counter());

            OpenCards(Menu.MenuFlashcards123FinalCutPro, 1);
            // Opening the card page adds one more to the counter.
            WaitFor(() => Counter() == start + 6);
            // The overlay is any button with empty text on the shown page.
            Func<bool> overlay = () => Phone.Elements(Shown).OfType<Button>().Any(b => b.Text == "");
            Assert.True(overlay());

            using (var db = Db())
            {
                // Setting the counter to 301 should make the next ten-second recheck remove the
                // overlay.
                db.Management123FinalCutPro.Single().BannerTimer = 301;
                db.SaveChanges();
            }
            WaitFor(() => TimersOf(10) == 3);
            Phone.FireTimers(TimeSpan.FromSeconds(10));
            Assert.False(overlay());
        }

        [Fact]
        public void EachPagesBannerRecheckStopsOnceThePageIsLeft()
        {
            Start();
            // Replacing MainPage leaves the current page without navigating back through it.
            void Home() => Phone.App.MainPage = new MainPageFinalCutPro();
            OpenCards(Menu.MenuLearn123FinalCutPro, 1);
            Home();
            OpenCards(Menu.MenuFlashcards123FinalCutPro, 1);
            Home();
            Tap(Menu.MenuCategory1_123FinalCutPro);
            Phone.TapRow(List(), 0);
            Phone.TapRow(List(), 0);
            Home();
            Tap(Menu.MenuSearch123FinalCutPro);
            Named<Entry>("entrySearchFinalCutPro").Text = "timeline";
            Tap("btSearchFinalCutPro");
            Phone.TapRow(List(), 0);
            Home();
            Tap(Menu.MenuManagement123FinalCutPro);
            Tap("btAddFlashcardFinalCutPro");
            Tap("btAddFlashcard");
            Home();

            // Each visited page registers a ten-second recheck, twelve in all; one firing must
            // stop every one, since each page has been left.
            WaitFor(() => TimersOf(10) == 12);
            Phone.FireTimers(TimeSpan.FromSeconds(10));
            Assert.Equal(0, TimersOf(10));
        }
    }
}
