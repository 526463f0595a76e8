/*
 * Covers the settings page, where a font size and a theme are saved together. Save opens settings
 * from the home menu, so the caller must be on the home page first. The first test follows the
 * saved size to a flashcard label and the theme across a second Start. The second test shows that
 * a non-numeric size keeps the stored size while the theme still applies.
 */
using System.Linq;
using Host;
using Xamarin.Forms;
using Xunit;

namespace FinalCutPro.Tests
{
    public class SettingsTests : AppFixture
    {
        /// <summary>
        /// The NavigationPage resource should hold this colour once the Dark theme applies.
        /// </summary>
        static readonly Color Dark = Color.FromHex("#2F3542");

        static void Save(string size, string theme)
        {
            Tap(App.LanguageMenuApp123FinalCutPro.MenuSettings123FinalCutPro);
            Named<Entry>("entryFontSizeFinalCutPro").Text = size;
            Named<Picker>("pickerThemeFinalCutPro").SelectedItem = theme;
            Tap("btSaveFinalCutPro");
        }

        /// <summary>
        /// Counts only the check boxes on the shown page; in the flashcard flow, 0 picks the first
        /// category and 1 the first due group.
        /// </summary>
        static void Tick(int index) => Phone.Elements(Shown).OfType<CheckBox>().ElementAt(index).IsChecked = true;

        [Fact]
        public void SavedSizeShowsOnTheCardsAndTheSavedThemeAppliesNowAndAtTheNextStart()
        {
            Start();

            Save("20", "Dark");

            Assert.Equal(App.LanguageMenuApp123FinalCutPro.LabelAlert123FinalCutPro.Trim() + ": " + App.LanguageMenuApp123FinalCutPro.MessageSettings1a123FinalCutPro.Trim(), Phone.Alerts.Single());
            Assert.Equal(Dark, Application.Current.Resources["NavigationPage"]);
            // Save leaves the settings page shown, so Back returns to home before the Flashcards
            // menu is tapped.
            Phone.Back();
            Tap(App.LanguageMenuApp123FinalCutPro.MenuFlashcards123FinalCutPro);
            Tick(0);
            Tap("btLoadFinalCutPro");
            Tick(1);
            Tap("btLoadFinalCutPro");
            Assert.IsType<FlashcardCardPageFinalCutPro>(Shown);
            Assert.Equal(20, Named<Label>("lblRow1FinalCutPro").FontSize);

            // A fresh Start must read the theme, size and picker value back from storage.
            Start();

            Assert.Equal(Dark, Application.Current.Resources["NavigationPage"]);
            Tap(App.LanguageMenuApp123FinalCutPro.MenuSettings123FinalCutPro);
            Assert.Equal("20", Named<Entry>("entryFontSizeFinalCutPro").Text);
            Assert.Equal("Dark", Named<Picker>("pickerThemeFinalCutPro").SelectedItem);
        }

        [Fact]
        public void ASizeThatIsNotANumberIsNotWrittenButTheThemeIs()
        {
            Start();

            Save("big", "Dark");

            using (var db = Db())
                Assert.Equal(14, db.SettingsLayout123FinalCutPro.Single().FontSize123FinalCutPro);
            Assert.Equal(Dark, Application.Current.Resources["NavigationPage"]);
            // One alert still appears, as for a valid save.
            Assert.Single(Phone.Alerts);
        }
    }
}
