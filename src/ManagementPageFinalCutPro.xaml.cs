/*
 * Shows and saves four interval settings (minutes, hours, days and days) stored in the first
 * Management row. Each time the page appears, InitializeSettings fills the captions and copies the
 * stored values into four entries, and OnTextChanged keeps non-numeric text out of them. The save
 * button runs SaveOptionsFinalCutPro. It validates the texts, then calls
 * UpdateDateTimeCollectionFinalCutPro while the row still holds the old values, and only then
 * writes the new values. The rescaling picks one of five question tables by comparing the row's
 * selected-language ID with the IDs in the first ListTableSystem row.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Linq;
using FinalCutPro.Entity;
using System.Collections.Generic;

namespace FinalCutPro
{
    public partial class ManagementPageFinalCutPro : ContentPage
    {
        /// <summary>
        /// Reassigned from App.GetContextFinalCutPro() before almost every database step and shared
        /// by all methods of the page, so each method works with whatever context was assigned
        /// last.
        /// </summary>
        private DataContext.AppDbContext _contextFinalCutPro;
        /// <summary>
        /// Guard against opening the flashcard page more than once. 0 lets the add button navigate,
        /// and any other value blocks it. It is reset to 0 in InitializeSettings each time the page
        /// appears.
        /// </summary>
        private short openFinalCutPro;

        /// <summary>
        /// InitializeComponent creates the XAML-declared labels, entries and buttons that the other
        /// methods read and write; the stored settings are loaded later, in OnAppearing, not here.
        /// </summary>
        public ManagementPageFinalCutPro()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs every time the page becomes visible, including on return from a pushed page, so the
        /// entries are reloaded from the database and the navigation guard is cleared each time.
        /// </summary>
        protected override void OnAppearing()
        {
            InitializeSettings();
        }

        /// <summary>
        /// Sets every caption from the current language strings and copies the four stored
        /// intervals into the entries. Because it runs from OnAppearing, any unsaved text typed
        /// earlier is replaced by the stored values whenever the page reappears.
        /// </summary>
        private void InitializeSettings()
        {
            // Clearing the guard here lets the add button navigate again once the page is back in
            // view.
            openFinalCutPro = 0;
            Title = App.LanguageMenuApp123FinalCutPro.MenuManagement123FinalCutPro;
            // Each caption joins the button name with its accepted range and unit. The Again range
            // 10-120 minutes, Hard 3-36 hours and Easy 2-7 days match the inclusive bounds checked
            // in SaveOptionsFinalCutPro.
            lblButtonAgainFinalCutPro.Text = $"{App.LanguageMenuApp123FinalCutPro.ButtonAgain123FinalCutPro} | {App.LanguageMenuApp123FinalCutPro.LabelChooseBetween123FinalCutPro} 10-120 {App.LanguageMenuApp123FinalCutPro.LabelMinutes123FinalCutPro}";
            lblButtonHardFinalCutPro.Text = $"{App.LanguageMenuApp123FinalCutPro.ButtonHard123FinalCutPro} | {App.LanguageMenuApp123FinalCutPro.LabelChooseBetween123FinalCutPro} 3-36 {App.LanguageMenuApp123FinalCutPro.LabelHours123FinalCutPro}";
            lblButtonEasyFinalCutPro.Text = $"{App.LanguageMenuApp123FinalCutPro.ButtonEasy123FinalCutPro} | {App.LanguageMenuApp123FinalCutPro.LabelChooseBetween123FinalCutPro} 2-7 {App.LanguageMenuApp123FinalCutPro.LabelDays123FinalCutPro}";
            lblButtonObviousFinalCutPro.Text = $"{App.LanguageMenuApp123FinalCutPro.ButtonObvious123FinalCutPro} | {App.LanguageMenuApp123FinalCutPro.LabelChooseBetween123FinalCutPro} 14-48 {App.LanguageMenuApp123FinalCutPro.LabelDays123FinalCutPro}";
            btSaveOptionsFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.ButtonSave123FinalCutPro;
            
            _contextFinalCutPro = App.GetContextFinalCutPro();
            // ToList loads the whole Management table into memory, and Take(1).SingleOrDefault
            // then yields its first row, or null when the table is empty; with null, the property
            // reads below throw a NullReferenceException.
            var managementFinalCutPro = _contextFinalCutPro.Management123FinalCutPro.
                ToList().
                Take(1).
                SingleOrDefault();

            btAddFlashcardFinalCutPro.Text = $"{App.LanguageMenuApp123FinalCutPro.LabelAdd123FinalCutPro} {App.LanguageMenuApp123FinalCutPro.MenuFlashcards123FinalCutPro}";
            // Entry order is Again, Hard, Easy, Obvious. The Easy entry is paired with the
            // ButtonGood field here, and the same pairing is used when saving and rescaling.
            entryButtonAgainFinalCutPro.Text = $"{managementFinalCutPro.ButtonAgain123FinalCutPro}";
            entryButtonHardFinalCutPro.Text = $"{managementFinalCutPro.ButtonHard123FinalCutPro}";
            entryButtonEasyFinalCutPro.Text = $"{managementFinalCutPro.ButtonGood123FinalCutPro}";
            entryButtonObviousFinalCutPro.Text = $"{managementFinalCutPro.ButtonObvious123FinalCutPro}";
            _contextFinalCutPro.SaveChanges();
        }

        /// <summary>
        /// Replaces the whole application root with a new main page instead of popping this one.
        /// Returning true tells Xamarin.Forms the back press was handled, so the default back
        /// navigation does not also run.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Application.Current.MainPage = new MainPageFinalCutPro();
            return true;
        }

        /// <summary>
        /// Shared TextChanged handler for the numeric entries: any new text that does not parse as
        /// a double is replaced by the previous text, so typing a letter after 12 leaves 12. A
        /// decimal value that parses as a double is kept here and is only rejected later by
        /// int.TryParse in SaveOptionsFinalCutPro.
        /// </summary>
        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Without this early return an empty field would fail double.TryParse and be refilled
            // with the old text, so a field could never be cleared before typing a new number.
            if (string.IsNullOrEmpty(e.NewTextValue))
            {
                return;
            }
            double value;
            if (!double.TryParse(e.NewTextValue, out value))
            {
                (sender as Entry).Text = e.OldTextValue;
            }
        }

        /// <summary>
        /// Pushes the flashcard management page onto the navigation stack at most once per
        /// appearance of this page; further taps are ignored until OnAppearing resets the guard.
        /// </summary>
        private async void AddFlashcardFinalCutPro(object sender, EventArgs args)
        {
            if (openFinalCutPro == 0)
            {
                // Incremented before the await, so a second tap that arrives while the push is
                // still running sees a non-zero value and does nothing.
                openFinalCutPro++;
                await Navigation.PushAsync(new ManagementFlashcardPageFinalCutPro());
            }
        }

        /// <summary>
        /// Validation runs in three stages. All four texts must be integers of at most three
        /// characters, at least one must differ from the stored value, and all must lie in their
        /// ranges. Failing either of the first two stages leaves silently, and only a range failure
        /// shows an alert.
        /// </summary>
        private async void SaveOptionsFinalCutPro(object sender, EventArgs args)
        {
            // The Management row read here is the one modified and passed to Update below; its
            // fields keep the old intervals until the assignments after the rescaling call.
            _contextFinalCutPro = App.GetContextFinalCutPro();
            var managementFinalCutPro = _contextFinalCutPro.Management123FinalCutPro.
                ToList().
                Take(1).
                SingleOrDefault();
            _contextFinalCutPro.SaveChanges();

            // The length limit caps each text at three characters, so 120 passes while 1200 is
            // rejected before the range check; a text such as -5 passes this stage and is then
            // stopped by the range check.
            if (int.TryParse(entryButtonAgainFinalCutPro.Text, out _) &&
                   int.TryParse(entryButtonHardFinalCutPro.Text, out _) &&
                   int.TryParse(entryButtonEasyFinalCutPro.Text, out _) &&
                   int.TryParse(entryButtonObviousFinalCutPro.Text, out _) &&
                   entryButtonAgainFinalCutPro.Text.Length < 4 &&
                   entryButtonHardFinalCutPro.Text.Length < 4 &&
                   entryButtonEasyFinalCutPro.Text.Length < 4 &&
                   entryButtonObviousFinalCutPro.Text.Length < 4)
            {
                // Skips the whole save, including the rescaling of cards, when none of the four
                // entries differs from the stored interval.
                if (
                   managementFinalCutPro.ButtonAgain123FinalCutPro != Int32.Parse(entryButtonAgainFinalCutPro.Text) ||
                   managementFinalCutPro.ButtonHard123FinalCutPro != Int32.Parse(entryButtonHardFinalCutPro.Text) ||
                   managementFinalCutPro.ButtonGood123FinalCutPro != Int32.Parse(entryButtonEasyFinalCutPro.Text) ||
                   managementFinalCutPro.ButtonObvious123FinalCutPro != Int32.Parse(entryButtonObviousFinalCutPro.Text))
                {
                    // All bounds are inclusive: for Again, 10 and 120 are accepted while 9 and 121
                    // are not. Hard must be 3-36, Easy 2-7 and Obvious 14-60.
                    if (Int32.Parse(entryButtonAgainFinalCutPro.Text) >= 10 &&
                       Int32.Parse(entryButtonAgainFinalCutPro.Text) <= 120 &&
                       Int32.Parse(entryButtonHardFinalCutPro.Text) >= 3 &&
                       Int32.Parse(entryButtonHardFinalCutPro.Text) <= 36 &&
                       Int32.Parse(entryButtonEasyFinalCutPro.Text) >= 2 &&
                       Int32.Parse(entryButtonEasyFinalCutPro.Text) <= 7 &&
                       Int32.Parse(entryButtonObviousFinalCutPro.Text) >= 14 &&
                       Int32.Parse(entryButtonObviousFinalCutPro.Text) <= 60)
                    {
                        // Must run before the assignments below.
                        // UpdateDateTimeCollectionFinalCutPro reads the Management row itself and
                        // treats its values as the old intervals and the entry texts as the new
                        // ones. If the new values were stored first, before and after would be
                        // equal and no card would be rescaled.
                        UpdateDateTimeCollectionFinalCutPro();

                        _contextFinalCutPro = App.GetContextFinalCutPro();
                        managementFinalCutPro.ButtonAgain123FinalCutPro = Int32.Parse(entryButtonAgainFinalCutPro.Text);
                        managementFinalCutPro.ButtonHard123FinalCutPro = Int32.Parse(entryButtonHardFinalCutPro.Text);
                        managementFinalCutPro.ButtonGood123FinalCutPro = Int32.Parse(entryButtonEasyFinalCutPro.Text);
                        managementFinalCutPro.ButtonObvious123FinalCutPro = Int32.Parse(entryButtonObviousFinalCutPro.Text);
                        // Update marks the row as modified in the current context, so the
                        // following SaveChanges writes all four new intervals.
                        _contextFinalCutPro.Management123FinalCutPro.Update(managementFinalCutPro);
                        _contextFinalCutPro.SaveChanges();

                        // After the new settings are stored, broadcasts the message OneMessage
                        // with the current App as sender, so subscribers registered for that
                        // message and sender type are notified.
                        MessagingCenter.Send(Application.Current as App, "OneMessage", "str");
                    }
                    else
                    {
                        // Shown only when all four texts are integers and at least one changed but
                        // some value is outside its range. The typed text stays in the entries so
                        // it can be corrected and saved again.
                        await DisplayAlert($"{App.LanguageMenuApp123FinalCutPro.LabelAlert123FinalCutPro.Trim()}", $"{App.LanguageMenuApp123FinalCutPro.MessageManagement1b123FinalCutPro.Trim()}", "OK");
                    }
                }
            }
        }

        /// <summary>
        /// Rescales the LastTime123FinalCutPro values of translated records in the selected
        /// language's table, so each record keeps its relative place when an interval changes.
        /// Records are split into four consecutive time windows measured from now using the old
        /// intervals. Each window whose interval changed has its distance from now multiplied by
        /// new/old.
        /// </summary>
        private void UpdateDateTimeCollectionFinalCutPro()
        {
            // The old intervals come from the stored Management row, which the caller has not yet
            // updated with the entry values.
            _contextFinalCutPro = App.GetContextFinalCutPro();
            var managementFinalCutPro = _contextFinalCutPro.Management123FinalCutPro.
                ToList().
                Take(1).
                SingleOrDefault();
            _contextFinalCutPro.SaveChanges();

            _contextFinalCutPro = App.GetContextFinalCutPro();
            // The first ListTableSystem row holds the five table IDs that the selected-language ID
            // is compared with below.
            var listTableSystemFinalCutPro = _contextFinalCutPro.ListTableSystem123FinalCutPro.
                ToList().
                Take(1).
                SingleOrDefault();
            _contextFinalCutPro.SaveChanges();

            // Window edges use the old intervals. With Again 10, Hard 3, Easy 4 and Obvious 20 the
            // edges are now+10 minutes, now+3 hours, now+4 days and now+20 days.
            DateTime dateTimeButtonAgainFinalCutPro = DateTime.Now.AddMinutes(managementFinalCutPro.ButtonAgain123FinalCutPro);
            DateTime dateTimeButtonHardFinalCutPro = DateTime.Now.AddHours(managementFinalCutPro.ButtonHard123FinalCutPro);
            DateTime dateTimeButtonEasyFinalCutPro = DateTime.Now.AddDays(managementFinalCutPro.ButtonGood123FinalCutPro);
            DateTime dateTimeButtonObviousFinalCutPro = DateTime.Now.AddDays(managementFinalCutPro.ButtonObvious123FinalCutPro);

            // Before values come from the stored row and after values from the entry texts, which
            // SaveOptionsFinalCutPro has already checked to be integers. Both are doubles so that
            // after/before is not integer division: 15/10 gives 1.5, not 1.
            double beforeAgainFinalCutPro = managementFinalCutPro.ButtonAgain123FinalCutPro;
            double afterAgainFinalCutPro = double.Parse(entryButtonAgainFinalCutPro.Text);

            double beforeHardFinalCutPro = managementFinalCutPro.ButtonHard123FinalCutPro;
            double afterHardFinalCutPro = double.Parse(entryButtonHardFinalCutPro.Text);

            double beforeEasyFinalCutPro = managementFinalCutPro.ButtonGood123FinalCutPro;
            double afterEasyFinalCutPro = double.Parse(entryButtonEasyFinalCutPro.Text);

            double beforeObviousFinalCutPro = managementFinalCutPro.ButtonObvious123FinalCutPro;
            double afterObviousFinalCutPro = double.Parse(entryButtonObviousFinalCutPro.Text);

            _contextFinalCutPro = App.GetContextFinalCutPro();

            // A table is processed only when its ID equals the selected-language ID. The five
            // checks are separate ifs rather than an else chain, so each is evaluated. The five
            // blocks differ only in the table they query.
            if (managementFinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystemFinalCutPro.IDENGQaA1FinalCutPro)
            {
                _contextFinalCutPro = App.GetContextFinalCutPro();
                // Again window: every translated record whose LastTime123FinalCutPro is at or
                // before now plus the old Again minutes, including times already in the past.
                List<QaALanguageEngSystemFinalCutPro> enumerableQaAAgainFinalCutPro =
                    _contextFinalCutPro.QaALanguageEngSystemFinalCutPro.
                    Where(x =>
                        x.TranslatedFinalCutPro == true &&
                        (
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonAgainFinalCutPro) <= 0
                        )).ToList();

                // Hard window: after the Again edge, up to and including the Hard edge. The lower
                // bound is strict and the upper inclusive, so a record lying exactly on an edge
                // falls into only one window.
                List<QaALanguageEngSystemFinalCutPro> enumerableQaAHardFinalCutPro =
                    _contextFinalCutPro.QaALanguageEngSystemFinalCutPro.
                    Where(x =>
                        x.TranslatedFinalCutPro == true &&
                        (
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonAgainFinalCutPro) > 0 &&
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonHardFinalCutPro) <= 0
                        )).ToList();

                // Good window, whose ratio comes from the Easy entry: after the Hard edge, up to
                // now plus the old Easy days.
                List<QaALanguageEngSystemFinalCutPro> enumerableQaAGoodFinalCutPro =
                    _contextFinalCutPro.QaALanguageEngSystemFinalCutPro.
                    Where(x =>
                        x.TranslatedFinalCutPro == true &&
                        (
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonHardFinalCutPro) > 0 &&
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonEasyFinalCutPro) <= 0
                        )).ToList();

                // Obvious window: after the Easy edge, up to now plus the old Obvious days.
                // Records beyond that edge, and records not flagged as translated, are in no list
                // and keep their times.
                List<QaALanguageEngSystemFinalCutPro> enumerableQaAObviousFinalCutPro =
                    _contextFinalCutPro.QaALanguageEngSystemFinalCutPro.
                    Where(x =>
                        x.TranslatedFinalCutPro == true &&
                        (
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonEasyFinalCutPro) > 0 &&
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonObviousFinalCutPro) <= 0
                        )).ToList();

                _contextFinalCutPro.SaveChanges();

                // Each window is rescaled only when its own interval changed, so changing one
                // setting leaves the records in the other three windows untouched.
                if (beforeAgainFinalCutPro != afterAgainFinalCutPro)
                {
                    // Scales the distance from now by new/old. With old Again 10 and new 20, a
                    // record 300 seconds ahead becomes 600 seconds ahead. A record 60 seconds in
                    // the past becomes 120 seconds in the past, because the negative difference is
                    // scaled as well.
                    enumerableQaAAgainFinalCutPro.ForEach(x => x.LastTime123FinalCutPro = DateTime.Now.AddSeconds((x.LastTime123FinalCutPro - DateTime.Now).TotalSeconds * (afterAgainFinalCutPro / beforeAgainFinalCutPro)));
                }
                if (beforeHardFinalCutPro != afterHardFinalCutPro)
                {
                    // Same scaling measured in minutes; the unit does not change the ratio. With
                    // old Hard 3 and new 6, a record 120 minutes ahead moves to 240 minutes ahead.
                    enumerableQaAHardFinalCutPro.ForEach(x => x.LastTime123FinalCutPro = DateTime.Now.AddMinutes((x.LastTime123FinalCutPro - DateTime.Now).TotalMinutes * (afterHardFinalCutPro / beforeHardFinalCutPro)));
                }
                if (beforeEasyFinalCutPro != afterEasyFinalCutPro)
                {
                    // The day-based windows are scaled in hours. With old Easy 4 and new 2, a
                    // record 48 hours ahead moves to 24 hours ahead.
                    enumerableQaAGoodFinalCutPro.ForEach(x => x.LastTime123FinalCutPro = DateTime.Now.AddHours((x.LastTime123FinalCutPro - DateTime.Now).TotalHours * (afterEasyFinalCutPro / beforeEasyFinalCutPro)));
                }
                if (beforeObviousFinalCutPro != afterObviousFinalCutPro)
                {
                    // With old Obvious 20 and new 40, a record 240 hours (10 days) ahead moves to
                    // 480 hours, 20 days ahead.
                    enumerableQaAObviousFinalCutPro.ForEach(x => x.LastTime123FinalCutPro = DateTime.Now.AddHours((x.LastTime123FinalCutPro - DateTime.Now).TotalHours * (afterObviousFinalCutPro / beforeObviousFinalCutPro)));
                }

                // Only the changed windows are passed to UpdateRange, which marks them modified in
                // this context; the single SaveChanges at the end of the block writes them all.
                _contextFinalCutPro = App.GetContextFinalCutPro();
                if (beforeAgainFinalCutPro != afterAgainFinalCutPro)
                {
                    _contextFinalCutPro.QaALanguageEngSystemFinalCutPro.UpdateRange(enumerableQaAAgainFinalCutPro);
                }
                if (beforeHardFinalCutPro != afterHardFinalCutPro)
                {
                    _contextFinalCutPro.QaALanguageEngSystemFinalCutPro.UpdateRange(enumerableQaAHardFinalCutPro);
                }
                if (beforeEasyFinalCutPro != afterEasyFinalCutPro)
                {
                    _contextFinalCutPro.QaALanguageEngSystemFinalCutPro.UpdateRange(enumerableQaAGoodFinalCutPro);
                }
                if (beforeObviousFinalCutPro != afterObviousFinalCutPro)
                {
                    _contextFinalCutPro.QaALanguageEngSystemFinalCutPro.UpdateRange(enumerableQaAObviousFinalCutPro);
                }
                _contextFinalCutPro.SaveChanges();
            }
            // Same steps as the first block, applied to QaALanguageSystem2FinalCutPro when the
            // selected ID matches IDLanguageQaA2FinalCutPro.
            if (managementFinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystemFinalCutPro.IDLanguageQaA2FinalCutPro)
            {
                _contextFinalCutPro = App.GetContextFinalCutPro();
                List<QaALanguageSystem2FinalCutPro> enumerableQaAAgainFinalCutPro =
                    _contextFinalCutPro.QaALanguageSystem2FinalCutPro.
                    Where(x =>
                        x.TranslatedFinalCutPro == true &&
                        (
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonAgainFinalCutPro) <= 0
                        )).ToList();

                List<QaALanguageSystem2FinalCutPro> enumerableQaAHardFinalCutPro =
                    _contextFinalCutPro.QaALanguageSystem2FinalCutPro.
                    Where(x =>
                        x.TranslatedFinalCutPro == true &&
                        (
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonAgainFinalCutPro) > 0 &&
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonHardFinalCutPro) <= 0
                        )).ToList();

                List<QaALanguageSystem2FinalCutPro> enumerableQaAGoodFinalCutPro =
                    _contextFinalCutPro.QaALanguageSystem2FinalCutPro.
                    Where(x =>
                        x.TranslatedFinalCutPro == true &&
                        (
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonHardFinalCutPro) > 0 &&
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonEasyFinalCutPro) <= 0
                        )).ToList();

                List<QaALanguageSystem2FinalCutPro> enumerableQaAObviousFinalCutPro =
                    _contextFinalCutPro.QaALanguageSystem2FinalCutPro.
                    Where(x =>
                        x.TranslatedFinalCutPro == true &&
                        (
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonEasyFinalCutPro) > 0 &&
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonObviousFinalCutPro) <= 0
                        )).ToList();

                _contextFinalCutPro.SaveChanges();

                if (beforeAgainFinalCutPro != afterAgainFinalCutPro)
                {
                    enumerableQaAAgainFinalCutPro.ForEach(x => x.LastTime123FinalCutPro = DateTime.Now.AddSeconds((x.LastTime123FinalCutPro - DateTime.Now).TotalSeconds * (afterAgainFinalCutPro / beforeAgainFinalCutPro)));
                }
                if (beforeHardFinalCutPro != afterHardFinalCutPro)
                {
                    enumerableQaAHardFinalCutPro.ForEach(x => x.LastTime123FinalCutPro = DateTime.Now.AddMinutes((x.LastTime123FinalCutPro - DateTime.Now).TotalMinutes * (afterHardFinalCutPro / beforeHardFinalCutPro)));
                }
                if (beforeEasyFinalCutPro != afterEasyFinalCutPro)
                {
                    enumerableQaAGoodFinalCutPro.ForEach(x => x.LastTime123FinalCutPro = DateTime.Now.AddHours((x.LastTime123FinalCutPro - DateTime.Now).TotalHours * (afterEasyFinalCutPro / beforeEasyFinalCutPro)));
                }
                if (beforeObviousFinalCutPro != afterObviousFinalCutPro)
                {
                    enumerableQaAObviousFinalCutPro.ForEach(x => x.LastTime123FinalCutPro = DateTime.Now.AddHours((x.LastTime123FinalCutPro - DateTime.Now).TotalHours * (afterObviousFinalCutPro / beforeObviousFinalCutPro)));
                }

                _contextFinalCutPro = App.GetContextFinalCutPro();
                if (beforeAgainFinalCutPro != afterAgainFinalCutPro)
                {
                    _contextFinalCutPro.QaALanguageSystem2FinalCutPro.UpdateRange(enumerableQaAAgainFinalCutPro);
                }
                if (beforeHardFinalCutPro != afterHardFinalCutPro)
                {
                    _contextFinalCutPro.QaALanguageSystem2FinalCutPro.UpdateRange(enumerableQaAHardFinalCutPro);
                }
                if (beforeEasyFinalCutPro != afterEasyFinalCutPro)
                {
                    _contextFinalCutPro.QaALanguageSystem2FinalCutPro.UpdateRange(enumerableQaAGoodFinalCutPro);
                }
                if (beforeObviousFinalCutPro != afterObviousFinalCutPro)
                {
                    _contextFinalCutPro.QaALanguageSystem2FinalCutPro.UpdateRange(enumerableQaAObviousFinalCutPro);
                }
                _contextFinalCutPro.SaveChanges();
            }
            // Same steps, applied to QaALanguageSystem3FinalCutPro when the selected ID matches
            // IDLanguageQaA3FinalCutPro.
            if (managementFinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystemFinalCutPro.IDLanguageQaA3FinalCutPro)
            {
                _contextFinalCutPro = App.GetContextFinalCutPro();
                List<QaALanguageSystem3FinalCutPro> enumerableQaAAgainFinalCutPro =
                    _contextFinalCutPro.QaALanguageSystem3FinalCutPro.
                    Where(x =>
                        x.TranslatedFinalCutPro == true &&
                        (
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonAgainFinalCutPro) <= 0
                        )).ToList();

                List<QaALanguageSystem3FinalCutPro> enumerableQaAHardFinalCutPro =
                    _contextFinalCutPro.QaALanguageSystem3FinalCutPro.
                    Where(x =>
                        x.TranslatedFinalCutPro == true &&
                        (
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonAgainFinalCutPro) > 0 &&
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonHardFinalCutPro) <= 0
                        )).ToList();

                List<QaALanguageSystem3FinalCutPro> enumerableQaAGoodFinalCutPro =
                    _contextFinalCutPro.QaALanguageSystem3FinalCutPro.
                    Where(x =>
                        x.TranslatedFinalCutPro == true &&
                        (
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonHardFinalCutPro) > 0 &&
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonEasyFinalCutPro) <= 0
                        )).ToList();

                List<QaALanguageSystem3FinalCutPro> enumerableQaAObviousFinalCutPro =
                    _contextFinalCutPro.QaALanguageSystem3FinalCutPro.
                    Where(x =>
                        x.TranslatedFinalCutPro == true &&
                        (
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonEasyFinalCutPro) > 0 &&
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonObviousFinalCutPro) <= 0
                        )).ToList();

                _contextFinalCutPro.SaveChanges();

                if (beforeAgainFinalCutPro != afterAgainFinalCutPro)
                {
                    enumerableQaAAgainFinalCutPro.ForEach(x => x.LastTime123FinalCutPro = DateTime.Now.AddSeconds((x.LastTime123FinalCutPro - DateTime.Now).TotalSeconds * (afterAgainFinalCutPro / beforeAgainFinalCutPro)));
                }
                if (beforeHardFinalCutPro != afterHardFinalCutPro)
                {
                    enumerableQaAHardFinalCutPro.ForEach(x => x.LastTime123FinalCutPro = DateTime.Now.AddMinutes((x.LastTime123FinalCutPro - DateTime.Now).TotalMinutes * (afterHardFinalCutPro / beforeHardFinalCutPro)));
                }
                if (beforeEasyFinalCutPro != afterEasyFinalCutPro)
                {
                    enumerableQaAGoodFinalCutPro.ForEach(x => x.LastTime123FinalCutPro = DateTime.Now.AddHours((x.LastTime123FinalCutPro - DateTime.Now).TotalHours * (afterEasyFinalCutPro / beforeEasyFinalCutPro)));
                }
                if (beforeObviousFinalCutPro != afterObviousFinalCutPro)
                {
                    enumerableQaAObviousFinalCutPro.ForEach(x => x.LastTime123FinalCutPro = DateTime.Now.AddHours((x.LastTime123FinalCutPro - DateTime.Now).TotalHours * (afterObviousFinalCutPro / beforeObviousFinalCutPro)));
                }

                _contextFinalCutPro = App.GetContextFinalCutPro();
                if (beforeAgainFinalCutPro != afterAgainFinalCutPro)
                {
                    _contextFinalCutPro.QaALanguageSystem3FinalCutPro.UpdateRange(enumerableQaAAgainFinalCutPro);
                }
                if (beforeHardFinalCutPro != afterHardFinalCutPro)
                {
                    _contextFinalCutPro.QaALanguageSystem3FinalCutPro.UpdateRange(enumerableQaAHardFinalCutPro);
                }
                if (beforeEasyFinalCutPro != afterEasyFinalCutPro)
                {
                    _contextFinalCutPro.QaALanguageSystem3FinalCutPro.UpdateRange(enumerableQaAGoodFinalCutPro);
                }
                if (beforeObviousFinalCutPro != afterObviousFinalCutPro)
                {
                    _contextFinalCutPro.QaALanguageSystem3FinalCutPro.UpdateRange(enumerableQaAObviousFinalCutPro);
                }
                _contextFinalCutPro.SaveChanges();
            }
            // Same steps, applied to QaALanguageSystem4FinalCutPro when the selected ID matches
            // IDLanguageQaA4FinalCutPro.
            if (managementFinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystemFinalCutPro.IDLanguageQaA4FinalCutPro)
            {
                _contextFinalCutPro = App.GetContextFinalCutPro();
                List<QaALanguageSystem4FinalCutPro> enumerableQaAAgainFinalCutPro =
                    _contextFinalCutPro.QaALanguageSystem4FinalCutPro.
                    Where(x =>
                        x.TranslatedFinalCutPro == true &&
                        (
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonAgainFinalCutPro) <= 0
                        )).ToList();

                List<QaALanguageSystem4FinalCutPro> enumerableQaAHardFinalCutPro =
                    _contextFinalCutPro.QaALanguageSystem4FinalCutPro.
                    Where(x =>
                        x.TranslatedFinalCutPro == true &&
                        (
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonAgainFinalCutPro) > 0 &&
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonHardFinalCutPro) <= 0
                        )).ToList();

                List<QaALanguageSystem4FinalCutPro> enumerableQaAGoodFinalCutPro =
                    _contextFinalCutPro.QaALanguageSystem4FinalCutPro.
                    Where(x =>
                        x.TranslatedFinalCutPro == true &&
                        (
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonHardFinalCutPro) > 0 &&
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonEasyFinalCutPro) <= 0
                        )).ToList();

                List<QaALanguageSystem4FinalCutPro> enumerableQaAObviousFinalCutPro =
                    _contextFinalCutPro.QaALanguageSystem4FinalCutPro.
                    Where(x =>
                        x.TranslatedFinalCutPro == true &&
                        (
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonEasyFinalCutPro) > 0 &&
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonObviousFinalCutPro) <= 0
                        )).ToList();

                _contextFinalCutPro.SaveChanges();

                if (beforeAgainFinalCutPro != afterAgainFinalCutPro)
                {
                    enumerableQaAAgainFinalCutPro.ForEach(x => x.LastTime123FinalCutPro = DateTime.Now.AddSeconds((x.LastTime123FinalCutPro - DateTime.Now).TotalSeconds * (afterAgainFinalCutPro / beforeAgainFinalCutPro)));
                }
                if (beforeHardFinalCutPro != afterHardFinalCutPro)
                {
                    enumerableQaAHardFinalCutPro.ForEach(x => x.LastTime123FinalCutPro = DateTime.Now.AddMinutes((x.LastTime123FinalCutPro - DateTime.Now).TotalMinutes * (afterHardFinalCutPro / beforeHardFinalCutPro)));
                }
                if (beforeEasyFinalCutPro != afterEasyFinalCutPro)
                {
                    enumerableQaAGoodFinalCutPro.ForEach(x => x.LastTime123FinalCutPro = DateTime.Now.AddHours((x.LastTime123FinalCutPro - DateTime.Now).TotalHours * (afterEasyFinalCutPro / beforeEasyFinalCutPro)));
                }
                if (beforeObviousFinalCutPro != afterObviousFinalCutPro)
                {
                    enumerableQaAObviousFinalCutPro.ForEach(x => x.LastTime123FinalCutPro = DateTime.Now.AddHours((x.LastTime123FinalCutPro - DateTime.Now).TotalHours * (afterObviousFinalCutPro / beforeObviousFinalCutPro)));
                }

                _contextFinalCutPro = App.GetContextFinalCutPro();
                if (beforeAgainFinalCutPro != afterAgainFinalCutPro)
                {
                    _contextFinalCutPro.QaALanguageSystem4FinalCutPro.UpdateRange(enumerableQaAAgainFinalCutPro);
                }
                if (beforeHardFinalCutPro != afterHardFinalCutPro)
                {
                    _contextFinalCutPro.QaALanguageSystem4FinalCutPro.UpdateRange(enumerableQaAHardFinalCutPro);
                }
                if (beforeEasyFinalCutPro != afterEasyFinalCutPro)
                {
                    _contextFinalCutPro.QaALanguageSystem4FinalCutPro.UpdateRange(enumerableQaAGoodFinalCutPro);
                }
                if (beforeObviousFinalCutPro != afterObviousFinalCutPro)
                {
                    _contextFinalCutPro.QaALanguageSystem4FinalCutPro.UpdateRange(enumerableQaAObviousFinalCutPro);
                }
                _contextFinalCutPro.SaveChanges();
            }
            // Same steps, applied to QaALanguageSystem5FinalCutPro when the selected ID matches
            // IDLanguageQaA5FinalCutPro.
            if (managementFinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystemFinalCutPro.IDLanguageQaA5FinalCutPro)
            {
                _contextFinalCutPro = App.GetContextFinalCutPro();
                List<QaALanguageSystem5FinalCutPro> enumerableQaAAgainFinalCutPro =
                    _contextFinalCutPro.QaALanguageSystem5FinalCutPro.
                    Where(x =>
                        x.TranslatedFinalCutPro == true &&
                        (
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonAgainFinalCutPro) <= 0
                        )).ToList();

                List<QaALanguageSystem5FinalCutPro> enumerableQaAHardFinalCutPro =
                    _contextFinalCutPro.QaALanguageSystem5FinalCutPro.
                    Where(x =>
                        x.TranslatedFinalCutPro == true &&
                        (
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonAgainFinalCutPro) > 0 &&
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonHardFinalCutPro) <= 0
                        )).ToList();

                List<QaALanguageSystem5FinalCutPro> enumerableQaAGoodFinalCutPro =
                    _contextFinalCutPro.QaALanguageSystem5FinalCutPro.
                    Where(x =>
                        x.TranslatedFinalCutPro == true &&
                        (
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonHardFinalCutPro) > 0 &&
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonEasyFinalCutPro) <= 0
                        )).ToList();

                List<QaALanguageSystem5FinalCutPro> enumerableQaAObviousFinalCutPro =
                    _contextFinalCutPro.QaALanguageSystem5FinalCutPro.
                    Where(x =>
                        x.TranslatedFinalCutPro == true &&
                        (
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonEasyFinalCutPro) > 0 &&
                        DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonObviousFinalCutPro) <= 0
                        )).ToList();

                _contextFinalCutPro.SaveChanges();

                if (beforeAgainFinalCutPro != afterAgainFinalCutPro)
                {
                    enumerableQaAAgainFinalCutPro.ForEach(x => x.LastTime123FinalCutPro = DateTime.Now.AddSeconds((x.LastTime123FinalCutPro - DateTime.Now).TotalSeconds * (afterAgainFinalCutPro / beforeAgainFinalCutPro)));
                }
                if (beforeHardFinalCutPro != afterHardFinalCutPro)
                {
                    enumerableQaAHardFinalCutPro.ForEach(x => x.LastTime123FinalCutPro = DateTime.Now.AddMinutes((x.LastTime123FinalCutPro - DateTime.Now).TotalMinutes * (afterHardFinalCutPro / beforeHardFinalCutPro)));
                }
                if (beforeEasyFinalCutPro != afterEasyFinalCutPro)
                {
                    enumerableQaAGoodFinalCutPro.ForEach(x => x.LastTime123FinalCutPro = DateTime.Now.AddHours((x.LastTime123FinalCutPro - DateTime.Now).TotalHours * (afterEasyFinalCutPro / beforeEasyFinalCutPro)));
                }
                if (beforeObviousFinalCutPro != afterObviousFinalCutPro)
                {
                    enumerableQaAObviousFinalCutPro.ForEach(x => x.LastTime123FinalCutPro = DateTime.Now.AddHours((x.LastTime123FinalCutPro - DateTime.Now).TotalHours * (afterObviousFinalCutPro / beforeObviousFinalCutPro)));
                }

                _contextFinalCutPro = App.GetContextFinalCutPro();
                if (beforeAgainFinalCutPro != afterAgainFinalCutPro)
                {
                    _contextFinalCutPro.QaALanguageSystem5FinalCutPro.UpdateRange(enumerableQaAAgainFinalCutPro);
                }
                if (beforeHardFinalCutPro != afterHardFinalCutPro)
                {
                    _contextFinalCutPro.QaALanguageSystem5FinalCutPro.UpdateRange(enumerableQaAHardFinalCutPro);
                }
                if (beforeEasyFinalCutPro != afterEasyFinalCutPro)
                {
                    _contextFinalCutPro.QaALanguageSystem5FinalCutPro.UpdateRange(enumerableQaAGoodFinalCutPro);
                }
                if (beforeObviousFinalCutPro != afterObviousFinalCutPro)
                {
                    _contextFinalCutPro.QaALanguageSystem5FinalCutPro.UpdateRange(enumerableQaAObviousFinalCutPro);
                }
                // After this write the method returns, and SaveOptionsFinalCutPro stores the new
                // intervals in the Management row.
                _contextFinalCutPro.SaveChanges();
            }
        }
    }
}
