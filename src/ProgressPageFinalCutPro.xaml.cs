/*
 * Builds a page of donut charts that count flashcards in four review-time buckets. All the work
 * happens in the constructor. It reads the first settings row and the first language-table row,
 * then copies into memory the translated rows of the flashcard table whose language ID matches the
 * selected language. It derives four cutoff times from the settings and charts the bucket counts
 * for the whole selection in chart 0. It then charts each category in XAML slots 1 to 72, with a
 * synthetic "My collection" category, counted from the user flashcard table, placed last. The back
 * button swaps in a new main page.
 */
using FinalCutPro.DataContext;
using FinalCutPro.Entity;
using Microcharts;
using Microcharts.Forms;
using Microsoft.EntityFrameworkCore;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FinalCutPro
{
    public partial class ProgressPageFinalCutPro : ContentPage
    {
        List<ProductFinalCutPro> productArrayListFinalCutPro;
        /// <summary>
        /// Reassigned from App.GetContextFinalCutPro() several times in the constructor. The
        /// FirstUsed updates in the language branches and the SaveChanges that writes them both use
        /// the instance assigned just before the language-table lookup. No reassignment may be
        /// placed between them, or the flagged entities would sit in a context that is never saved.
        /// </summary>
        AppDbContext _contextFinalCutPro;
        /// <summary>
        /// Receives the status value paired with whichever language slot matched; keeps its default
        /// 0 when none does.
        /// </summary>
        int statusFinalCutPro;
        /// <summary>
        /// First row of the settings table. It supplies the selected language ID and the four
        /// interval amounts behind the bucket cutoffs.
        /// </summary>
        Management123FinalCutPro management123FinalCutPro;
        /// <summary>
        /// Starts as an empty list so that, when the selected language matches none of the five
        /// IDs, every count below is 0 instead of failing on null. It holds untracked copies, so
        /// edits to its items are not saved by the context.
        /// </summary>
        List<IQaALanguageFinalCutPro> result1FinalCutPro = new List<IQaALanguageFinalCutPro>();
        /// <summary>
        /// Categories loaded from the database, plus the "My collection" entry appended later. The
        /// list order decides which numbered chart slot each category gets.
        /// </summary>
        List<ListCategorySystemFinalCutPro> categoriesFinalCutPro = new List<ListCategorySystemFinalCutPro>();


        /// <summary>
        /// Number 1 to 5 of the language table that matched. It keeps its initializer 1 when no ID
        /// matches, which is the same value the English branch sets.
        /// </summary>
        int numberCollectionFinalCutPro = 1;
        public ProgressPageFinalCutPro()
        {
            // Must run before any ChartN or NameChartN reference, because those controls come from
            // the XAML that this call loads.
            InitializeComponent();
            Title = App.LanguageMenuApp123FinalCutPro.MenuProgress123FinalCutPro;
            _contextFinalCutPro = App.GetContextFinalCutPro();
            // ToList runs the query now and returns a plain list. The later Add of "My collection"
            // changes only this list, not the category table.
            categoriesFinalCutPro = _contextFinalCutPro.ListCategorySystemFinalCutPro.AsQueryable().ToList();
            _contextFinalCutPro.SaveChanges();
            productArrayListFinalCutPro = new List<ProductFinalCutPro>();
            _contextFinalCutPro = App.GetContextFinalCutPro();
            // ToList loads the whole settings table, Take(1) keeps its first element, and
            // SingleOrDefault turns an empty result into null. The table must hold at least one
            // row, because the comparisons below read this object's properties without a null
            // check.
            management123FinalCutPro = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault();
            _contextFinalCutPro.SaveChanges();
            _contextFinalCutPro = App.GetContextFinalCutPro();
            // First row of the language table, holding five language IDs and a status value for
            // each. The same one-row precondition applies, since every branch condition reads from
            // it.
            var antecedentFinalCutPro = _contextFinalCutPro.ListTableSystem123FinalCutPro.ToList().Take(1).SingleOrDefault();
            _contextFinalCutPro.SaveChanges();
            // The five checks are separate ifs, not else-ifs, and each compares the selected ID
            // with one slot. If two slots held the same ID, the later branch would overwrite
            // result1, the status and the number. Example: a selected ID equal to IDLanguageQaA3
            // runs only the third branch and leaves numberCollection at 3.
            if (management123FinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro == antecedentFinalCutPro.IDENGQaA1FinalCutPro)
            {
                // Only rows marked translated are fetched, without tracking, and cast to the
                // shared interface so that all five tables can feed one list. Unlike the other
                // four branches, this one sets no FirstUsed flag.
                result1FinalCutPro = _contextFinalCutPro.QaALanguageEngSystemFinalCutPro.AsNoTracking().Where(x => x.TranslatedFinalCutPro == true).Cast<IQaALanguageFinalCutPro>().ToList();
                // Status comes from the slot paired with the matched ID: ID1Status with the
                // English ID, ID2Status with language 2, and so on.
                statusFinalCutPro = antecedentFinalCutPro.ID1StatusFinalCutPro;
                numberCollectionFinalCutPro = 1;
            }
            if (management123FinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro == antecedentFinalCutPro.IDLanguageQaA2FinalCutPro)
            {
                // AsNoTracking keeps this copy detached, so result1 still shows the FirstUsed
                // values as they were before the next line changes them.
                result1FinalCutPro = _contextFinalCutPro.QaALanguageSystem2FinalCutPro.AsQueryable().AsNoTracking().Where(x => x.TranslatedFinalCutPro == true).Cast<IQaALanguageFinalCutPro>().ToList();
                // A second, tracked query over the same table sets FirstUsed on every translated
                // row not yet flagged. The change reaches the database only through the
                // SaveChanges after the last branch. Rows already true are filtered out, so
                // opening the page again flags only rows translated since.
                _contextFinalCutPro.QaALanguageSystem2FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => x.FirstUsedFinalCutPro = true);
                statusFinalCutPro = antecedentFinalCutPro.ID2StatusFinalCutPro;
                numberCollectionFinalCutPro = 2;
            }
            // Tables 3 to 5 repeat the pattern of table 2: an untracked read into result1, a
            // tracked FirstUsed update, then the status and number from the matching slot.
            if (management123FinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro == antecedentFinalCutPro.IDLanguageQaA3FinalCutPro)
            {
                result1FinalCutPro = _contextFinalCutPro.QaALanguageSystem3FinalCutPro.AsQueryable().AsNoTracking().Where(x => x.TranslatedFinalCutPro == true).Cast<IQaALanguageFinalCutPro>().ToList();
                _contextFinalCutPro.QaALanguageSystem3FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => x.FirstUsedFinalCutPro = true);
                statusFinalCutPro = antecedentFinalCutPro.ID3StatusFinalCutPro;
                numberCollectionFinalCutPro = 3;
            }
            if (management123FinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro == antecedentFinalCutPro.IDLanguageQaA4FinalCutPro)
            {
                result1FinalCutPro = _contextFinalCutPro.QaALanguageSystem4FinalCutPro.AsQueryable().AsNoTracking().Where(x => x.TranslatedFinalCutPro == true).Cast<IQaALanguageFinalCutPro>().ToList();
                _contextFinalCutPro.QaALanguageSystem4FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => x.FirstUsedFinalCutPro = true);
                statusFinalCutPro = antecedentFinalCutPro.ID4StatusFinalCutPro;
                numberCollectionFinalCutPro = 4;
            }
            if (management123FinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro == antecedentFinalCutPro.IDLanguageQaA5FinalCutPro)
            {
                result1FinalCutPro = _contextFinalCutPro.QaALanguageSystem5FinalCutPro.AsQueryable().AsNoTracking().Where(x => x.TranslatedFinalCutPro == true).Cast<IQaALanguageFinalCutPro>().ToList();
                _contextFinalCutPro.QaALanguageSystem5FinalCutPro.Where(x => x.TranslatedFinalCutPro == true && x.FirstUsedFinalCutPro == false).ToList().ForEach(x => x.FirstUsedFinalCutPro = true);
                statusFinalCutPro = antecedentFinalCutPro.ID5StatusFinalCutPro;
                numberCollectionFinalCutPro = 5;
            }
            // Writes the FirstUsed changes made by whichever of branches 2 to 5 ran. After the
            // English branch, or when no ID matched, no FirstUsed change is pending.
            _contextFinalCutPro.SaveChanges();
            // Each of the four cutoffs is measured from its own DateTime.Now call: Again in
            // minutes, Hard in hours, and the Good and Obvious settings in days. Example: settings
            // 10, 1, 1 and 4 at 12:00 give 12:10 today, 13:00 today, 12:00 tomorrow and 12:00 four
            // days on.
            var dateTimeButtonAgainFinalCutPro = DateTime.Now.AddMinutes(management123FinalCutPro.ButtonAgain123FinalCutPro);
            // A Hard setting of 0 puts this cutoff at the current time, below an Again cutoff of
            // any positive minutes. That leaves the Hard bucket empty.
            var dateTimeButtonHardFinalCutPro = DateTime.Now.AddHours(management123FinalCutPro.ButtonHard123FinalCutPro);
            // Although named for Easy, this variable takes the Good setting. It is the upper bound
            // of the third bucket and the lower bound of the fourth.
            var dateTimeButtonEasyFinalCutPro = DateTime.Now.AddDays(management123FinalCutPro.ButtonGood123FinalCutPro);
            // Obvious is the outermost cutoff, and cards whose LastTime123 is later than it are
            // counted in no bucket of any chart.
            var dateTimeButtonObviousFinalCutPro = DateTime.Now.AddDays(management123FinalCutPro.ButtonObvious123FinalCutPro);
            // The four queries split LastTime123 into ranges: at or before Again; after Again up
            // to Hard; after Hard up to the Easy variable; after that up to Obvious. When the
            // cutoffs ascend, each card lands in at most one bucket. AsQueryable over a list
            // evaluates in memory. With the example cutoffs, any time already past counts as
            // Again.
            var wordsButtonAgain4FinalCutPro = result1FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonAgainFinalCutPro) <= 0).ToList();
            // Lower bound exclusive, upper bound inclusive: a LastTime exactly equal to the Again
            // cutoff counts as Again, not Hard. With the example cutoffs, 12:30 today counts here.
            var wordsButtonHard3FinalCutPro = result1FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonAgainFinalCutPro) > 0 && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonHardFinalCutPro) <= 0).ToList();
            // Example with the cutoffs above: a LastTime of 18:00 today is after 13:00 and not
            // after 12:00 tomorrow, so it counts as Good.
            var wordsButtonGood2FinalCutPro = result1FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonHardFinalCutPro) > 0 && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonEasyFinalCutPro) <= 0).ToList();
            // Example: a LastTime two days ahead falls after tomorrow 12:00 and before four days
            // on, so it counts as Obvious. Five days ahead counts nowhere.
            var wordsButtonObvious1FinalCutPro = result1FinalCutPro.AsQueryable().Where(x => x.TranslatedFinalCutPro == true && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonEasyFinalCutPro) > 0 && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonObviousFinalCutPro) <= 0).ToList();
            // Entries are built in the fixed order Again, Hard, Good, Obvious. Each uses its count
            // both as the slice value, cast to float for Entry, and as the value label text. The
            // per-category charts reuse the same order, colours and labels.
            var data1FinalCutPro = new List<Microcharts.Entry>();
            data1FinalCutPro.Add(new Microcharts.Entry((float)wordsButtonAgain4FinalCutPro.Count())
            {
                Color = SKColor.Parse("#FF1943"),
                Label = App.LanguageMenuApp123FinalCutPro.ButtonAgain123FinalCutPro,
                ValueLabel = wordsButtonAgain4FinalCutPro.Count().ToString()
            });

            data1FinalCutPro.Add(new Microcharts.Entry((float)wordsButtonHard3FinalCutPro.Count())
            {
                Color = SKColor.Parse("00BFFF"),
                Label = App.LanguageMenuApp123FinalCutPro.ButtonHard123FinalCutPro,
                ValueLabel = wordsButtonHard3FinalCutPro.Count().ToString()
            });
            // The Good bucket is labelled with the Easy menu string, matching the variable naming
            // above.
            data1FinalCutPro.Add(new Microcharts.Entry((float)wordsButtonGood2FinalCutPro.Count())
            {

                Color = SKColor.Parse("#00CED1"),
                Label = App.LanguageMenuApp123FinalCutPro.ButtonEasy123FinalCutPro,
                ValueLabel = wordsButtonGood2FinalCutPro.Count().ToString()
            });

            data1FinalCutPro.Add(new Microcharts.Entry((float)wordsButtonObvious1FinalCutPro.Count())
            {

                Color = SKColor.Parse("#33CED1"),
                Label = App.LanguageMenuApp123FinalCutPro.ButtonObvious123FinalCutPro,
                ValueLabel = wordsButtonObvious1FinalCutPro.Count().ToString()
            });
            // Chart 0 summarizes the whole selected table; its caption label is made visible but
            // given empty text.
            NameChart0FinalCutPro.IsVisible = true;
            NameChart0FinalCutPro.Text = "";
            Chart0FinalCutPro.Chart = new DonutChart { Entries = data1FinalCutPro, LabelTextSize = 30 };
            // Slot counter for the per-category charts. The first category goes to Chart1, and the
            // counter rises by one per category whether or not a matching slot exists.
            var id0FinalCutPro = 1;




            // The synthetic category is created in memory and appended only to the list, never
            // added to the context. Because it comes last it gets the last slot: with three
            // database categories A, B and C, it lands in Chart4.
            ListCategorySystemFinalCutPro idsystemFinalCutPro = new ListCategorySystemFinalCutPro();
            idsystemFinalCutPro.NameFinalCutPro = "My collection";
            categoriesFinalCutPro.Add(idsystemFinalCutPro);
            // Runs once per category in list order. Each pass computes four counts, builds a fresh
            // entry list, and fills the slot named by the counter.
            foreach (var item in categoriesFinalCutPro)
            {
                // Declared without values; each branch below assigns all four before the entries
                // read them, as definite assignment requires.
                int wordsButtonAgainFinalCutPro;
                int wordsButtonHardFinalCutPro;
                int wordsButtonGoodFinalCutPro;
                int wordsButtonObviousFinalCutPro;
                // Matching is by name, so a database category literally named "My collection"
                // would also take this branch and show the user table's counts instead of its own.
                if (item.NameFinalCutPro == "My collection")
                {
                    // The user table is queried directly, with each Count a separate query. It
                    // uses the same four cutoffs as chart 0 but no Translated filter, so every
                    // user card is eligible.
                    _contextFinalCutPro = App.GetContextFinalCutPro();
                    wordsButtonAgainFinalCutPro = _contextFinalCutPro.QaALanguageUserFinalCutPro.AsQueryable().Where(x => DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonAgainFinalCutPro) <= 0).Count();
                    wordsButtonHardFinalCutPro = _contextFinalCutPro.QaALanguageUserFinalCutPro.AsQueryable().Where(x => DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonAgainFinalCutPro) > 0 && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonHardFinalCutPro) <= 0).Count();
                    wordsButtonGoodFinalCutPro = _contextFinalCutPro.QaALanguageUserFinalCutPro.AsQueryable().Where(x => DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonHardFinalCutPro) > 0 && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonEasyFinalCutPro) <= 0).Count();
                    wordsButtonObviousFinalCutPro = _contextFinalCutPro.QaALanguageUserFinalCutPro.AsQueryable().Where(x => DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonEasyFinalCutPro) > 0 && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonObviousFinalCutPro) <= 0).Count();
                    _contextFinalCutPro.SaveChanges();
                }
                else
                {
                    // Other categories count from the in-memory result1 by exact, case-sensitive
                    // equality of CategoryFinalCutPro with the category name. Rows whose category
                    // matches no listed name appear only in chart 0.
                    wordsButtonAgainFinalCutPro = result1FinalCutPro.AsQueryable().Where(x => x.CategoryFinalCutPro == item.NameFinalCutPro && x.TranslatedFinalCutPro == true && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonAgainFinalCutPro) <= 0).Count();
                    // Same exclusive-lower, inclusive-upper ranges as chart 0, restricted to one
                    // category.
                    wordsButtonHardFinalCutPro = result1FinalCutPro.AsQueryable().Where(x => x.CategoryFinalCutPro == item.NameFinalCutPro && x.TranslatedFinalCutPro == true && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonAgainFinalCutPro) > 0 && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonHardFinalCutPro) <= 0).Count();
                    wordsButtonGoodFinalCutPro = result1FinalCutPro.AsQueryable().Where(x => x.CategoryFinalCutPro == item.NameFinalCutPro && x.TranslatedFinalCutPro == true && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonHardFinalCutPro) > 0 && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonEasyFinalCutPro) <= 0).Count();
                    wordsButtonObviousFinalCutPro = result1FinalCutPro.AsQueryable().Where(x => x.CategoryFinalCutPro == item.NameFinalCutPro && x.TranslatedFinalCutPro == true && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonEasyFinalCutPro) > 0 && DateTime.Compare(x.LastTime123FinalCutPro, dateTimeButtonObviousFinalCutPro) <= 0).Count();
                }
                item.NameFinalCutPro = item.NameFinalCutPro != "My collection" ? item.NameFinalCutPro : "My collection";
                // A new list per category, so each chart gets its own entries and a later pass
                // cannot alter an earlier chart.
                var data1a0FinalCutPro = new List<Microcharts.Entry>();
                // Mirrors chart 0 in colour, label and order, but takes the counts computed for
                // this category.
                data1a0FinalCutPro.Add(new Microcharts.Entry((float)wordsButtonAgainFinalCutPro)
                {
                    Color = SKColor.Parse("#FF1943"),
                    Label = App.LanguageMenuApp123FinalCutPro.ButtonAgain123FinalCutPro,
                    ValueLabel = wordsButtonAgainFinalCutPro.ToString()
                });

                data1a0FinalCutPro.Add(new Microcharts.Entry((float)wordsButtonHardFinalCutPro)
                {
                    Color = SKColor.Parse("00BFFF"),
                    Label = App.LanguageMenuApp123FinalCutPro.ButtonHard123FinalCutPro,
                    ValueLabel = wordsButtonHardFinalCutPro.ToString()
                });
                data1a0FinalCutPro.Add(new Microcharts.Entry((float)wordsButtonGoodFinalCutPro)
                {

                    Color = SKColor.Parse("#00CED1"),
                    Label = App.LanguageMenuApp123FinalCutPro.ButtonEasy123FinalCutPro,
                    ValueLabel = wordsButtonGoodFinalCutPro.ToString()
                });

                data1a0FinalCutPro.Add(new Microcharts.Entry((float)wordsButtonObviousFinalCutPro)
                {

                    Color = SKColor.Parse("#33CED1"),
                    Label = App.LanguageMenuApp123FinalCutPro.ButtonObvious123FinalCutPro,
                    ValueLabel = wordsButtonObviousFinalCutPro.ToString()
                });
                // Maps the slot counter to one of 72 fixed chart-and-label pairs. A counter above
                // 72 matches no case and there is no default, so those categories get no chart.
                // Since "My collection" is last, it is the first to go unshown once there are 72
                // or more database categories.
                switch (id0FinalCutPro)
                {
                    case 1:
                        // Every case sets the same properties on its own pair: height 250, caption
                        // visible with the category name, and a donut of this category's entries.
                        // Case 1 shows the first category in the list, or "My collection" when the
                        // database holds none.
                        Chart1FinalCutPro.HeightRequest = 250;
                        NameChart1FinalCutPro.IsVisible = true;
                        NameChart1FinalCutPro.Text = item.NameFinalCutPro;
                        // LabelTextSize 30 matches chart 0, so every chart on the page uses the
                        // same label size.
                        Chart1FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    // Cases 2 to 72 repeat case 1 with their own numbered controls. Adding a slot
                    // needs both a new named pair in the XAML and a new case here.
                    case 2:
                        Chart2FinalCutPro.HeightRequest = 250;
                        NameChart2FinalCutPro.IsVisible = true;
                        NameChart2FinalCutPro.Text = item.NameFinalCutPro;
                        Chart2FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 3:
                        Chart3FinalCutPro.HeightRequest = 250;
                        NameChart3FinalCutPro.IsVisible = true;
                        NameChart3FinalCutPro.Text = item.NameFinalCutPro;
                        Chart3FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 4:
                        Chart4FinalCutPro.HeightRequest = 250;
                        NameChart4FinalCutPro.IsVisible = true;
                        NameChart4FinalCutPro.Text = item.NameFinalCutPro;
                        Chart4FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 5:
                        Chart5FinalCutPro.HeightRequest = 250;
                        NameChart5FinalCutPro.IsVisible = true;
                        NameChart5FinalCutPro.Text = item.NameFinalCutPro;
                        Chart5FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 6:
                        Chart6FinalCutPro.HeightRequest = 250;
                        NameChart6FinalCutPro.IsVisible = true;
                        NameChart6FinalCutPro.Text = item.NameFinalCutPro;
                        Chart6FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 7:
                        Chart7FinalCutPro.HeightRequest = 250;
                        NameChart7FinalCutPro.IsVisible = true;
                        NameChart7FinalCutPro.Text = item.NameFinalCutPro;
                        Chart7FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 8:
                        Chart8FinalCutPro.HeightRequest = 250;
                        NameChart8FinalCutPro.IsVisible = true;
                        NameChart8FinalCutPro.Text = item.NameFinalCutPro;
                        Chart8FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 9:
                        Chart9FinalCutPro.HeightRequest = 250;
                        NameChart9FinalCutPro.IsVisible = true;
                        NameChart9FinalCutPro.Text = item.NameFinalCutPro;
                        Chart9FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 10:
                        Chart10FinalCutPro.HeightRequest = 250;
                        NameChart10FinalCutPro.IsVisible = true;
                        NameChart10FinalCutPro.Text = item.NameFinalCutPro;
                        Chart10FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 11:
                        Chart11FinalCutPro.HeightRequest = 250;
                        NameChart11FinalCutPro.IsVisible = true;
                        NameChart11FinalCutPro.Text = item.NameFinalCutPro;
                        Chart11FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 12:
                        Chart12FinalCutPro.HeightRequest = 250;
                        NameChart12FinalCutPro.IsVisible = true;
                        NameChart12FinalCutPro.Text = item.NameFinalCutPro;
                        Chart12FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 13:
                        Chart13FinalCutPro.HeightRequest = 250;
                        NameChart13FinalCutPro.IsVisible = true;
                        NameChart13FinalCutPro.Text = item.NameFinalCutPro;
                        Chart13FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 14:
                        Chart14FinalCutPro.HeightRequest = 250;
                        NameChart14FinalCutPro.IsVisible = true;
                        NameChart14FinalCutPro.Text = item.NameFinalCutPro;
                        Chart14FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 15:
                        Chart15FinalCutPro.HeightRequest = 250;
                        NameChart15FinalCutPro.IsVisible = true;
                        NameChart15FinalCutPro.Text = item.NameFinalCutPro;
                        Chart15FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 16:
                        Chart16FinalCutPro.HeightRequest = 250;
                        NameChart16FinalCutPro.IsVisible = true;
                        NameChart16FinalCutPro.Text = item.NameFinalCutPro;
                        Chart16FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 17:
                        Chart17FinalCutPro.HeightRequest = 250;
                        NameChart17FinalCutPro.IsVisible = true;
                        NameChart17FinalCutPro.Text = item.NameFinalCutPro;
                        Chart17FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 18:
                        Chart18FinalCutPro.HeightRequest = 250;
                        NameChart18FinalCutPro.IsVisible = true;
                        NameChart18FinalCutPro.Text = item.NameFinalCutPro;
                        Chart18FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 19:
                        Chart19FinalCutPro.HeightRequest = 250;
                        NameChart19FinalCutPro.IsVisible = true;
                        NameChart19FinalCutPro.Text = item.NameFinalCutPro;
                        Chart19FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 20:
                        Chart20FinalCutPro.HeightRequest = 250;
                        NameChart20FinalCutPro.IsVisible = true;
                        NameChart20FinalCutPro.Text = item.NameFinalCutPro;
                        Chart20FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 21:
                        Chart21FinalCutPro.HeightRequest = 250;
                        NameChart21FinalCutPro.IsVisible = true;
                        NameChart21FinalCutPro.Text = item.NameFinalCutPro;
                        Chart21FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 22:
                        Chart22FinalCutPro.HeightRequest = 250;
                        NameChart22FinalCutPro.IsVisible = true;
                        NameChart22FinalCutPro.Text = item.NameFinalCutPro;
                        Chart22FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 23:
                        Chart23FinalCutPro.HeightRequest = 250;
                        NameChart23FinalCutPro.IsVisible = true;
                        NameChart23FinalCutPro.Text = item.NameFinalCutPro;
                        Chart23FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 24:
                        Chart24FinalCutPro.HeightRequest = 250;
                        NameChart24FinalCutPro.IsVisible = true;
                        NameChart24FinalCutPro.Text = item.NameFinalCutPro;
                        Chart24FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 25:
                        Chart25FinalCutPro.HeightRequest = 250;
                        NameChart25FinalCutPro.IsVisible = true;
                        NameChart25FinalCutPro.Text = item.NameFinalCutPro;
                        Chart25FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 26:
                        Chart26FinalCutPro.HeightRequest = 250;
                        NameChart26FinalCutPro.IsVisible = true;
                        NameChart26FinalCutPro.Text = item.NameFinalCutPro;
                        Chart26FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 27:
                        Chart27FinalCutPro.HeightRequest = 250;
                        NameChart27FinalCutPro.IsVisible = true;
                        NameChart27FinalCutPro.Text = item.NameFinalCutPro;
                        Chart27FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 28:
                        Chart28FinalCutPro.HeightRequest = 250;
                        NameChart28FinalCutPro.IsVisible = true;
                        NameChart28FinalCutPro.Text = item.NameFinalCutPro;
                        Chart28FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 29:
                        Chart29FinalCutPro.HeightRequest = 250;
                        NameChart29FinalCutPro.IsVisible = true;
                        NameChart29FinalCutPro.Text = item.NameFinalCutPro;
                        Chart29FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 30:
                        Chart30FinalCutPro.HeightRequest = 250;
                        NameChart30FinalCutPro.IsVisible = true;
                        NameChart30FinalCutPro.Text = item.NameFinalCutPro;
                        Chart30FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 31:
                        Chart31FinalCutPro.HeightRequest = 250;
                        NameChart31FinalCutPro.IsVisible = true;
                        NameChart31FinalCutPro.Text = item.NameFinalCutPro;
                        Chart31FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 32:
                        Chart32FinalCutPro.HeightRequest = 250;
                        NameChart32FinalCutPro.IsVisible = true;
                        NameChart32FinalCutPro.Text = item.NameFinalCutPro;
                        Chart32FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 33:
                        Chart33FinalCutPro.HeightRequest = 250;
                        NameChart33FinalCutPro.IsVisible = true;
                        NameChart33FinalCutPro.Text = item.NameFinalCutPro;
                        Chart33FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 34:
                        Chart34FinalCutPro.HeightRequest = 250;
                        NameChart34FinalCutPro.IsVisible = true;
                        NameChart34FinalCutPro.Text = item.NameFinalCutPro;
                        Chart34FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 35:
                        Chart35FinalCutPro.HeightRequest = 250;
                        NameChart35FinalCutPro.IsVisible = true;
                        NameChart35FinalCutPro.Text = item.NameFinalCutPro;
                        Chart35FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 36:
                        Chart36FinalCutPro.HeightRequest = 250;
                        NameChart36FinalCutPro.IsVisible = true;
                        NameChart36FinalCutPro.Text = item.NameFinalCutPro;
                        Chart36FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 37:
                        Chart37FinalCutPro.HeightRequest = 250;
                        NameChart37FinalCutPro.IsVisible = true;
                        NameChart37FinalCutPro.Text = item.NameFinalCutPro;
                        Chart37FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 38:
                        Chart38FinalCutPro.HeightRequest = 250;
                        NameChart38FinalCutPro.IsVisible = true;
                        NameChart38FinalCutPro.Text = item.NameFinalCutPro;
                        Chart38FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 39:
                        Chart39FinalCutPro.HeightRequest = 250;
                        NameChart39FinalCutPro.IsVisible = true;
                        NameChart39FinalCutPro.Text = item.NameFinalCutPro;
                        Chart39FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 40:
                        Chart40FinalCutPro.HeightRequest = 250;
                        NameChart40FinalCutPro.IsVisible = true;
                        NameChart40FinalCutPro.Text = item.NameFinalCutPro;
                        Chart40FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 41:
                        Chart41FinalCutPro.HeightRequest = 250;
                        NameChart41FinalCutPro.IsVisible = true;
                        NameChart41FinalCutPro.Text = item.NameFinalCutPro;
                        Chart41FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 42:
                        Chart42FinalCutPro.HeightRequest = 250;
                        NameChart42FinalCutPro.IsVisible = true;
                        NameChart42FinalCutPro.Text = item.NameFinalCutPro;
                        Chart42FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 43:
                        Chart43FinalCutPro.HeightRequest = 250;
                        NameChart43FinalCutPro.IsVisible = true;
                        NameChart43FinalCutPro.Text = item.NameFinalCutPro;
                        Chart43FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 44:
                        Chart44FinalCutPro.HeightRequest = 250;
                        NameChart44FinalCutPro.IsVisible = true;
                        NameChart44FinalCutPro.Text = item.NameFinalCutPro;
                        Chart44FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 45:
                        Chart45FinalCutPro.HeightRequest = 250;
                        NameChart45FinalCutPro.IsVisible = true;
                        NameChart45FinalCutPro.Text = item.NameFinalCutPro;
                        Chart45FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 46:
                        Chart46FinalCutPro.HeightRequest = 250;
                        NameChart46FinalCutPro.IsVisible = true;
                        NameChart46FinalCutPro.Text = item.NameFinalCutPro;
                        Chart46FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 47:
                        Chart47FinalCutPro.HeightRequest = 250;
                        NameChart47FinalCutPro.IsVisible = true;
                        NameChart47FinalCutPro.Text = item.NameFinalCutPro;
                        Chart47FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 48:
                        Chart48FinalCutPro.HeightRequest = 250;
                        NameChart48FinalCutPro.IsVisible = true;
                        NameChart48FinalCutPro.Text = item.NameFinalCutPro;
                        Chart48FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 49:
                        Chart49FinalCutPro.HeightRequest = 250;
                        NameChart49FinalCutPro.IsVisible = true;
                        NameChart49FinalCutPro.Text = item.NameFinalCutPro;
                        Chart49FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 50:
                        Chart50FinalCutPro.HeightRequest = 250;
                        NameChart50FinalCutPro.IsVisible = true;
                        NameChart50FinalCutPro.Text = item.NameFinalCutPro;
                        Chart50FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 51:
                        Chart51FinalCutPro.HeightRequest = 250;
                        NameChart51FinalCutPro.IsVisible = true;
                        NameChart51FinalCutPro.Text = item.NameFinalCutPro;
                        Chart51FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 52:
                        Chart52FinalCutPro.HeightRequest = 250;
                        NameChart52FinalCutPro.IsVisible = true;
                        NameChart52FinalCutPro.Text = item.NameFinalCutPro;
                        Chart52FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 53:
                        Chart53FinalCutPro.HeightRequest = 250;
                        NameChart53FinalCutPro.IsVisible = true;
                        NameChart53FinalCutPro.Text = item.NameFinalCutPro;
                        Chart53FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 54:
                        Chart54FinalCutPro.HeightRequest = 250;
                        NameChart54FinalCutPro.IsVisible = true;
                        NameChart54FinalCutPro.Text = item.NameFinalCutPro;
                        Chart54FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 55:
                        Chart55FinalCutPro.HeightRequest = 250;
                        NameChart55FinalCutPro.IsVisible = true;
                        NameChart55FinalCutPro.Text = item.NameFinalCutPro;
                        Chart55FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 56:
                        Chart56FinalCutPro.HeightRequest = 250;
                        NameChart56FinalCutPro.IsVisible = true;
                        NameChart56FinalCutPro.Text = item.NameFinalCutPro;
                        Chart56FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 57:
                        Chart57FinalCutPro.HeightRequest = 250;
                        NameChart57FinalCutPro.IsVisible = true;
                        NameChart57FinalCutPro.Text = item.NameFinalCutPro;
                        Chart57FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 58:
                        Chart58FinalCutPro.HeightRequest = 250;
                        NameChart58FinalCutPro.IsVisible = true;
                        NameChart58FinalCutPro.Text = item.NameFinalCutPro;
                        Chart58FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 59:
                        Chart59FinalCutPro.HeightRequest = 250;
                        NameChart59FinalCutPro.IsVisible = true;
                        NameChart59FinalCutPro.Text = item.NameFinalCutPro;
                        Chart59FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 60:
                        Chart60FinalCutPro.HeightRequest = 250;
                        NameChart60FinalCutPro.IsVisible = true;
                        NameChart60FinalCutPro.Text = item.NameFinalCutPro;
                        Chart60FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 61:
                        Chart61FinalCutPro.HeightRequest = 250;
                        NameChart61FinalCutPro.IsVisible = true;
                        NameChart61FinalCutPro.Text = item.NameFinalCutPro;
                        Chart61FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 62:
                        Chart62FinalCutPro.HeightRequest = 250;
                        NameChart62FinalCutPro.IsVisible = true;
                        NameChart62FinalCutPro.Text = item.NameFinalCutPro;
                        Chart62FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 63:
                        Chart63FinalCutPro.HeightRequest = 250;
                        NameChart63FinalCutPro.IsVisible = true;
                        NameChart63FinalCutPro.Text = item.NameFinalCutPro;
                        Chart63FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 64:
                        Chart64FinalCutPro.HeightRequest = 250;
                        NameChart64FinalCutPro.IsVisible = true;
                        NameChart64FinalCutPro.Text = item.NameFinalCutPro;
                        Chart64FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 65:
                        Chart65FinalCutPro.HeightRequest = 250;
                        NameChart65FinalCutPro.IsVisible = true;
                        NameChart65FinalCutPro.Text = item.NameFinalCutPro;
                        Chart65FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 66:
                        Chart66FinalCutPro.HeightRequest = 250;
                        NameChart66FinalCutPro.IsVisible = true;
                        NameChart66FinalCutPro.Text = item.NameFinalCutPro;
                        Chart66FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 67:
                        Chart67FinalCutPro.HeightRequest = 250;
                        NameChart67FinalCutPro.IsVisible = true;
                        NameChart67FinalCutPro.Text = item.NameFinalCutPro;
                        Chart67FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 68:
                        Chart68FinalCutPro.HeightRequest = 250;
                        NameChart68FinalCutPro.IsVisible = true;
                        NameChart68FinalCutPro.Text = item.NameFinalCutPro;
                        Chart68FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 69:
                        Chart69FinalCutPro.HeightRequest = 250;
                        NameChart69FinalCutPro.IsVisible = true;
                        NameChart69FinalCutPro.Text = item.NameFinalCutPro;
                        Chart69FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 70:
                        Chart70FinalCutPro.HeightRequest = 250;
                        NameChart70FinalCutPro.IsVisible = true;
                        NameChart70FinalCutPro.Text = item.NameFinalCutPro;
                        Chart70FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 71:
                        Chart71FinalCutPro.HeightRequest = 250;
                        NameChart71FinalCutPro.IsVisible = true;
                        NameChart71FinalCutPro.Text = item.NameFinalCutPro;
                        Chart71FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                    case 72:
                        // Slot 72 is the highest handled. With 72 database categories, this case
                        // shows the last of them, and the appended "My collection" falls past the
                        // switch.
                        Chart72FinalCutPro.HeightRequest = 250;
                        NameChart72FinalCutPro.IsVisible = true;
                        NameChart72FinalCutPro.Text = item.NameFinalCutPro;
                        Chart72FinalCutPro.Chart = new DonutChart { Entries = data1a0FinalCutPro, LabelTextSize = 30 };

                        break;
                }
                // Incremented after the switch, so the n-th category in list order always maps to
                // slot n.
                id0FinalCutPro++;
            }

        }
        /// <summary>
        /// Left empty, so nothing is refreshed when the page reappears. The charts keep the counts
        /// computed when the constructor ran, and a new page instance is needed to recount.
        /// </summary>
        protected override void OnAppearing() { }
        /// <summary>
        /// Handles the hardware back button by replacing the application's main page instead of
        /// popping this page.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // A new instance is created on each press, so the main page is built afresh rather
            // than restored.
            App.Current.MainPage = new MainPageFinalCutPro();
            // Returning true marks the press as handled, so the platform's default back action
            // does not also run.
            return true;
        }
    }
}
