/*
 * Runs one flashcard review session over four piles of cards, rated Again, Hard, Easy and Obvious,
 * held in the collection passed to the constructor. The constructor shows the first card of the
 * first non-empty pile in that order, with its answer hidden until the answer label is tapped. A
 * rating button calls getRandomQaAFinalCutPro. That method may drop the card from its pile, sets
 * the card's LastTime123FinalCutPro from intervals in the Management row, and saves the card to
 * the table matching its category or the selected language. It then picks a pile by weights 10, 5,
 * 3 and 1 and draws a random card from it. When every pile is empty the page returns to the
 * flashcard list with an alert, while OnAppearing separately drives a banner overlay from a
 * counter kept in the same Management row.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel;
using Xamarin.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FinalCutPro.Entity;
using FinalCutPro.DataContext;
using Microsoft.EntityFrameworkCore;
using System.Web;
using Xamarin.Essentials;
using FinalCutPro.Interfaces;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.Security.Cryptography;
using System.Net.Http;
using System.Net.Http.Headers;

namespace FinalCutPro
{
    public partial class FlashcardCardPageFinalCutPro : ContentPage, INotifyPropertyChanged
    {
        /// <summary>
        /// The four piles this page draws from. getRandomQaAFinalCutPro removes cards from these
        /// lists in place with RemoveAll, so the session shrinks the lists of the object that was
        /// passed in.
        /// </summary>
        FlashcardPageFinalCutPro.FullCollectionFinalCutPro fullCollectionFinalCutPro;
        /// <summary>
        /// Cached flags, one per pile, true when that pile has at least one card. They are
        /// recomputed from the list counts before each use.
        /// </summary>
        bool existsCollectionAgainFinalCutPro;
        bool existsCollectionHardFinalCutPro;
        bool existsCollectionEasyFinalCutPro;
        bool existsCollectionObviousFinalCutPro;
        /// <summary>
        /// Card on screen. Its runtime type is one of the QaA table entities, and the save step
        /// depends on this when it casts the card back to a concrete type.
        /// </summary>
        IQaALanguageFinalCutPro currentQaAFinalCutPro;
        /// <summary>
        /// Pile the current card was drawn from: 1 Again, 2 Hard, 3 Easy, 4 Obvious. These numbers
        /// match the fromButton values the rating handlers pass in.
        /// </summary>
        int currentButtonQaAFinalCutPro;
        int currentIndexFinalCutPro;
        int minIndexFinalCutPro;
        int maxIndexFinalCutPro;
        /// <summary>
        /// Card total across all piles at construction. The Selected label keeps this value, while
        /// the remaining label is updated as cards leave their piles.
        /// </summary>
        int selectedFinalCutPro;
        /// <summary>
        /// When set, a rating first calls addTranslateCollectionFinalCutPro before the next card is
        /// drawn.
        /// </summary>
        bool addToCollectionFinalCutPro;
        int numberCollectionFinalCutPro;

        /// <summary>
        /// Context that is reassigned from App.GetContextFinalCutPro() before each group of reads
        /// or writes.
        /// </summary>
        private AppDbContext _contextFinalCutPro;

        private bool _isSomethingVisible;
        /// <summary>
        /// Bound visibility of the overlay over the banner. The setter raises PropertyChanged on
        /// every assignment, even when the value does not change.
        /// </summary>
        public bool IsSomethingVisible { get => _isSomethingVisible;
            set
            {
                this._isSomethingVisible = value;
                this.RaisePropertyChanged("IsSomethingVisible");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given name, and does nothing when no handler is attached.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null){
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// With App.showBanner set, the overlay is hidden and nothing else runs. Otherwise the
        /// first Management row decides visibility, a background task advances its BannerTimer, and
        /// StartCounter is called.
        /// </summary>
        protected override void OnAppearing()
        {
            if (App.showBanner)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsSomethingVisible = false;
                });
                this.BindingContext = this;
            }
            else
            {
                bool showBanner = false;
                this._contextFinalCutPro = App.GetContextFinalCutPro();
                // Loads the Management rows and keeps the first, or null when the table is empty.
                // The check below therefore needs at least one row to exist.
                var management123 = (this._contextFinalCutPro.Management123FinalCutPro.ToList()).Take(1).SingleOrDefault();
                // The overlay over the banner shows while the count is 300 or less, as on the
                // other pages.
                if (management123.BannerTimer <= 300)
                {
                    showBanner = true;
                }
                // The visibility change is posted to the main thread, because the binding it
                // triggers updates a UI element.
                Device.BeginInvokeOnMainThread(new Action(() =>
                {
                    if (showBanner)
                    {
                        IsSomethingVisible = true;
                    }
                    else
                    {
                        IsSomethingVisible = false;
                    }
                }));
                // BindingContext is the page itself, so the XAML binding to IsSomethingVisible
                // resolves against this instance.
                this.BindingContext = this;

                this._contextFinalCutPro.SaveChanges();

                // Not awaited, so the page goes on while the count is updated on a context of its
                // own. The count rises by one per appearance and stops at 300. For example, 299
                // becomes 300, and a later visit leaves 300 unchanged.
                Task.Run(async () =>
                {
                    var contextFinalCutPro = App.GetContextFinalCutPro();
                    var management123View = (contextFinalCutPro.Management123FinalCutPro.ToList()).Take(1).SingleOrDefault();
                    if (management123View.BannerTimer < 300)
                    {
                        management123View.BannerTimer = management123View.BannerTimer + 1;
                        contextFinalCutPro.Management123FinalCutPro.Update(management123View);
                        contextFinalCutPro.SaveChanges();
                    }
                });
                StartCounter();
            }

        }
        /// <summary>
        /// Only writes a marker line to the console.
        /// </summary>
        private async void OnButtonClicked(object sender, EventArgs args)
        {
            System.Console.WriteLine("----------------CLICK----------------");
        }
        /// <summary>
        /// Needs at least one non-empty pile, because the question of the chosen card is read below
        /// and no card is chosen when every pile is empty.
        /// </summary>
        public FlashcardCardPageFinalCutPro(FlashcardPageFinalCutPro.FullCollectionFinalCutPro fullCollectionFinalCutPro, int numberCollectionFinalCutPro, bool addToCollectionFinalCutPro)
        {
            InitializeComponent();
            this.Title = App.LanguageMenuApp123FinalCutPro.MenuFlashcards123FinalCutPro;
            this.btAgainFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.ButtonAgain123FinalCutPro;
            this.btHardFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.ButtonHard123FinalCutPro;
            this.btEasyFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.ButtonEasy123FinalCutPro;
            this.btObviousFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.ButtonObvious123FinalCutPro;

            this.fullCollectionFinalCutPro = fullCollectionFinalCutPro;
            this.addToCollectionFinalCutPro = addToCollectionFinalCutPro;
            this.numberCollectionFinalCutPro = numberCollectionFinalCutPro;
            // These flags select the starting pile just below.
            this.existsCollectionAgainFinalCutPro = fullCollectionFinalCutPro.toLearnAgainFinalCutPro.Count > 0;
            this.existsCollectionHardFinalCutPro = fullCollectionFinalCutPro.toLearnHardFinalCutPro.Count > 0;
            this.existsCollectionEasyFinalCutPro = fullCollectionFinalCutPro.toLearnEasyFinalCutPro.Count > 0;
            this.existsCollectionObviousFinalCutPro = fullCollectionFinalCutPro.toLearnObviousFinalCutPro.Count > 0;
            // Example: piles of 4, 2, 0 and 1 cards give 7, which both counter labels show at
            // start.
            this.selectedFinalCutPro = fullCollectionFinalCutPro.toLearnAgainFinalCutPro.Count + fullCollectionFinalCutPro.toLearnHardFinalCutPro.Count + fullCollectionFinalCutPro.toLearnEasyFinalCutPro.Count + fullCollectionFinalCutPro.toLearnObviousFinalCutPro.Count;
            this.lblCounter2FinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.LabelRemainingamount123FinalCutPro + ": " + selectedFinalCutPro;
            this.lblSelectedFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.LabelSelected123FinalCutPro + ": " + selectedFinalCutPro;
            this.minIndexFinalCutPro = 0;
            currentIndexFinalCutPro = 0;
            // The starting card is the first card of the highest-priority non-empty pile, not a
            // random one. Only later cards are drawn at random.
            if (this.existsCollectionAgainFinalCutPro)
            {
                this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnAgainFinalCutPro.FirstOrDefault();
                this.currentButtonQaAFinalCutPro = 1;
            }
            else if (this.existsCollectionHardFinalCutPro)
            {
                this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnHardFinalCutPro.FirstOrDefault();
                this.currentButtonQaAFinalCutPro = 2;
            }
            else if (this.existsCollectionEasyFinalCutPro)
            {
                this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnEasyFinalCutPro.FirstOrDefault();
                this.currentButtonQaAFinalCutPro = 3;
            }
            else if (this.existsCollectionObviousFinalCutPro)
            {
                this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnObviousFinalCutPro.FirstOrDefault();
                this.currentButtonQaAFinalCutPro = 4;
            }

            this._contextFinalCutPro = App.GetContextFinalCutPro();
            // Font size comes from the first SettingsLayout row and applies to the question and
            // the answer alike.
            var settingsLayout123 = (this._contextFinalCutPro.SettingsLayout123FinalCutPro.ToList().ToList()).Take(1).SingleOrDefault();
            this._contextFinalCutPro.SaveChanges();
            this.lblRow1FinalCutPro.FontSize = settingsLayout123.FontSize123FinalCutPro;
            this.lblRow2FinalCutPro.FontSize = settingsLayout123.FontSize123FinalCutPro;
            // Text is passed through HtmlDecode, so entities such as &amp; are shown as plain
            // characters.
            this.lblRow1FinalCutPro.Text = HttpUtility.HtmlDecode(this.currentQaAFinalCutPro.QuestionFinalCutPro);
            // The answer label first shows a prompt. The tap handler below reads the field at tap
            // time, so it shows the answer of whatever card is current when tapped.
            this.lblRow2FinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.LabelShowAnswer123FinalCutPro;
            var tapGestureRecognizer123 = new TapGestureRecognizer();
            tapGestureRecognizer123.Tapped += (s, e) => {
                this.lblRow2FinalCutPro.Text = HttpUtility.HtmlDecode(this.currentQaAFinalCutPro.AnswerFinalCutPro);
            };
            this.lblRow2FinalCutPro.GestureRecognizers.Add(tapGestureRecognizer123);
        }
        /// <summary>
        /// Handles one rating of the card on screen (1 Again, 2 Hard, 3 Easy, 4 Obvious), then
        /// shows the next card. The steps run in this order: weights, optional removal, due time,
        /// save, new weights, draw. The second weight sum must come after removal, so that a pile
        /// emptied by this rating is not chosen.
        /// </summary>
        private async void getRandomQaAFinalCutPro(int fromButtonFinalCutPro)
        {
            // randomNumber falls in 1..9999. It is reused for both the provisional importance
            // value and the final one.
            Random random123 = new Random();
            int randomNumberFinalCutPro = random123.Next(1, 10000);
            int possibilitiesFinalCutPro = 0;
            int importantFinalCutPro = 0;

            this.existsCollectionAgainFinalCutPro = fullCollectionFinalCutPro.toLearnAgainFinalCutPro.Count > 0;
            this.existsCollectionHardFinalCutPro = fullCollectionFinalCutPro.toLearnHardFinalCutPro.Count > 0;
            this.existsCollectionEasyFinalCutPro = fullCollectionFinalCutPro.toLearnEasyFinalCutPro.Count > 0;
            this.existsCollectionObviousFinalCutPro = fullCollectionFinalCutPro.toLearnObviousFinalCutPro.Count > 0;
            possibilitiesFinalCutPro = 0;
            // With weights 10, 5, 3 and 1, each set of non-empty piles gives a different sum. The
            // branches below use the sum to tell which piles are left.
            possibilitiesFinalCutPro += (this.existsCollectionAgainFinalCutPro ? 10 : 0);
            possibilitiesFinalCutPro += (this.existsCollectionHardFinalCutPro ? 5 : 0);
            possibilitiesFinalCutPro += (this.existsCollectionEasyFinalCutPro ? 3 : 0);
            possibilitiesFinalCutPro += (this.existsCollectionObviousFinalCutPro ? 1 : 0);
            // Provisional value. It is worked out again after the rated card may have left its
            // pile. With every pile already empty there is nothing to divide by, and it stays 0.
            importantFinalCutPro = possibilitiesFinalCutPro == 0 ? 0 : randomNumberFinalCutPro % possibilitiesFinalCutPro;
            int randomIndexFinalCutPro = 0;

            // The Management row supplies the interval that each button adds to the due time.
            this._contextFinalCutPro = App.GetContextFinalCutPro();
            var management123 = (this._contextFinalCutPro.Management123FinalCutPro.ToList().ToList()).Take(1).SingleOrDefault();
            this._contextFinalCutPro.SaveChanges();

            // The card is removed only when the rating is above its pile number. A card from Again
            // (1) rated Easy (3) leaves the Again list, while one rated Again stays. A Hard card
            // rated Again skips this block entirely, keeps its place, and the remaining label is
            // not refreshed.
            if (this.currentButtonQaAFinalCutPro <= fromButtonFinalCutPro)
            {
                if (this.currentButtonQaAFinalCutPro == 1)
                {
                    if (this.currentButtonQaAFinalCutPro != fromButtonFinalCutPro)
                    {
                        // Removal matches on GUIDFinalCutPro, so every entry in the pile with that
                        // GUID is removed, not just one.
                        fullCollectionFinalCutPro.toLearnAgainFinalCutPro.RemoveAll(x => x.GUIDFinalCutPro == this.currentQaAFinalCutPro.GUIDFinalCutPro);
                    }

                }
                else if (this.currentButtonQaAFinalCutPro == 2)
                {
                    if (this.currentButtonQaAFinalCutPro != fromButtonFinalCutPro)
                    {
                        fullCollectionFinalCutPro.toLearnHardFinalCutPro.RemoveAll(x => x.GUIDFinalCutPro == this.currentQaAFinalCutPro.GUIDFinalCutPro);
                    }
                }
                else if (this.currentButtonQaAFinalCutPro == 3)
                {
                    if (this.currentButtonQaAFinalCutPro != fromButtonFinalCutPro)
                    {
                        fullCollectionFinalCutPro.toLearnEasyFinalCutPro.RemoveAll(x => x.GUIDFinalCutPro == this.currentQaAFinalCutPro.GUIDFinalCutPro);
                    }
                }
                else if (this.currentButtonQaAFinalCutPro == 4)
                {
                    if (this.currentButtonQaAFinalCutPro != fromButtonFinalCutPro)
                    {
                        fullCollectionFinalCutPro.toLearnObviousFinalCutPro.RemoveAll(x => x.GUIDFinalCutPro == this.currentQaAFinalCutPro.GUIDFinalCutPro);
                    }
                }
                // Remaining count after any removal. For example, 7 cards with one removed shows
                // 6.
                int remainingNumberFinalCutPro = fullCollectionFinalCutPro.toLearnAgainFinalCutPro.Count + fullCollectionFinalCutPro.toLearnHardFinalCutPro.Count + fullCollectionFinalCutPro.toLearnEasyFinalCutPro.Count + fullCollectionFinalCutPro.toLearnObviousFinalCutPro.Count;
                this.lblCounter2FinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.LabelRemainingamount123FinalCutPro + ": " + remainingNumberFinalCutPro;
            }

            // The due time is set from now, with a different unit per button: minutes for Again,
            // hours for Hard, and days for Easy and Obvious. For example, a Hard value of 2 gives
            // now plus two hours.
            if (fromButtonFinalCutPro == 1)
            {
                this.currentQaAFinalCutPro.LastTime123FinalCutPro = DateTime.Now.AddMinutes(management123.ButtonAgain123FinalCutPro);
            }
            else if (fromButtonFinalCutPro == 2)
            {
                this.currentQaAFinalCutPro.LastTime123FinalCutPro = DateTime.Now.AddHours(management123.ButtonHard123FinalCutPro);
            }
            else if (fromButtonFinalCutPro == 3)
            {
                this.currentQaAFinalCutPro.LastTime123FinalCutPro = DateTime.Now.AddDays(management123.ButtonGood123FinalCutPro);
            }
            else if (fromButtonFinalCutPro == 4)
            {
                this.currentQaAFinalCutPro.LastTime123FinalCutPro = DateTime.Now.AddDays(management123.ButtonObvious123FinalCutPro);
            }


            // This row holds the IDs of the five system card tables, which are compared below with
            // the selected flashcard language.
            this._contextFinalCutPro = App.GetContextFinalCutPro();
            var listTableSystem123 = (this._contextFinalCutPro.ListTableSystem123FinalCutPro.ToList().ToList()).Take(1).SingleOrDefault();
            this._contextFinalCutPro.SaveChanges();

            // Cards in "My Collection" are written to the user table. A card of any other category
            // is written only to a system table whose ID equals the selected language. Update
            // marks the entity as modified so SaveChanges writes the new LastTime123FinalCutPro,
            // and the cast needs the card's runtime type to match that table's entity.
            this._contextFinalCutPro = App.GetContextFinalCutPro();
            if (management123.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystem123.IDENGQaA1FinalCutPro && this.currentQaAFinalCutPro.CategoryFinalCutPro != "My Collection")
            {
                this._contextFinalCutPro.QaALanguageEngSystemFinalCutPro.Update((QaALanguageEngSystemFinalCutPro)this.currentQaAFinalCutPro);
            }
            if (management123.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystem123.IDLanguageQaA2FinalCutPro && this.currentQaAFinalCutPro.CategoryFinalCutPro != "My Collection")
            {
                this._contextFinalCutPro.QaALanguageSystem2FinalCutPro.Update((QaALanguageSystem2FinalCutPro)this.currentQaAFinalCutPro);
            }
            if (management123.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystem123.IDLanguageQaA3FinalCutPro && this.currentQaAFinalCutPro.CategoryFinalCutPro != "My Collection")
            {
                this._contextFinalCutPro.QaALanguageSystem3FinalCutPro.Update((QaALanguageSystem3FinalCutPro)this.currentQaAFinalCutPro);
            }
            if (management123.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystem123.IDLanguageQaA4FinalCutPro && this.currentQaAFinalCutPro.CategoryFinalCutPro != "My Collection")
            {
                this._contextFinalCutPro.QaALanguageSystem4FinalCutPro.Update((QaALanguageSystem4FinalCutPro)this.currentQaAFinalCutPro);
            }
            if (management123.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystem123.IDLanguageQaA5FinalCutPro && this.currentQaAFinalCutPro.CategoryFinalCutPro != "My Collection")
            {
                this._contextFinalCutPro.QaALanguageSystem5FinalCutPro.Update((QaALanguageSystem5FinalCutPro)this.currentQaAFinalCutPro);
            }
            if (this.currentQaAFinalCutPro.CategoryFinalCutPro == "My Collection")
            {
                this._contextFinalCutPro.QaALanguageUserFinalCutPro.Update((QaALanguageUserFinalCutPro)this.currentQaAFinalCutPro);
            }
            this._contextFinalCutPro.SaveChanges();

            // Weights are summed again because the removal above may have emptied a pile.
            this.existsCollectionAgainFinalCutPro = fullCollectionFinalCutPro.toLearnAgainFinalCutPro.Count > 0;
            this.existsCollectionHardFinalCutPro = fullCollectionFinalCutPro.toLearnHardFinalCutPro.Count > 0;
            this.existsCollectionEasyFinalCutPro = fullCollectionFinalCutPro.toLearnEasyFinalCutPro.Count > 0;
            this.existsCollectionObviousFinalCutPro = fullCollectionFinalCutPro.toLearnObviousFinalCutPro.Count > 0;
            possibilitiesFinalCutPro = 0;
            possibilitiesFinalCutPro += (this.existsCollectionAgainFinalCutPro ? 10 : 0);
            possibilitiesFinalCutPro += (this.existsCollectionHardFinalCutPro ? 5 : 0);
            possibilitiesFinalCutPro += (this.existsCollectionEasyFinalCutPro ? 3 : 0);
            possibilitiesFinalCutPro += (this.existsCollectionObviousFinalCutPro ? 1 : 0);
            if (possibilitiesFinalCutPro == 0)
            {
                // No card is left, so the page returns to the flashcard list.
                this.backToFlashcardPageFinalCutPro();
            }
            else
            {
                // important falls between 1 and total, and the branches below divide that
                // range among the piles.
                importantFinalCutPro = randomNumberFinalCutPro % possibilitiesFinalCutPro + 1;
            }
            // A sum equal to a single weight means only one pile is left, and a card is drawn from
            // it without using importance.
            if (possibilitiesFinalCutPro == 10)
            {
                // Next(count) returns an index from 0 to count - 1. The drawn card may be the one
                // just rated, if it stayed in its pile.
                randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnAgainFinalCutPro.Count);
                this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnAgainFinalCutPro[randomIndexFinalCutPro];
                // Recording the pile lets the next rating know which list to remove the card from.
                this.currentButtonQaAFinalCutPro = 1;
            }
            else if (possibilitiesFinalCutPro == 5)
            {
                randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnHardFinalCutPro.Count);
                this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnHardFinalCutPro[randomIndexFinalCutPro];
                this.currentButtonQaAFinalCutPro = 2;
            }
            else if (possibilitiesFinalCutPro == 3)
            {
                randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnEasyFinalCutPro.Count);
                this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnEasyFinalCutPro[randomIndexFinalCutPro];
                this.currentButtonQaAFinalCutPro = 3;
            }
            else if (possibilitiesFinalCutPro == 1)
            {
                randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnObviousFinalCutPro.Count);
                this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnObviousFinalCutPro[randomIndexFinalCutPro];
                this.currentButtonQaAFinalCutPro = 4;
            }
            else if (possibilitiesFinalCutPro == 15)
            {
                // Again and Hard: 1–10 picks Again (10 of 15 values), 11–15 picks Hard (5 of 15).
                if (importantFinalCutPro <= 10)
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnAgainFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnAgainFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 1;
                }
                else
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnHardFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnHardFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 2;
                }
            }
            else if (possibilitiesFinalCutPro == 13)
            {
                // Again and Easy: 1–10 picks Again (10 of 13 values), 11–13 picks Easy (3 of 13).
                if (importantFinalCutPro <= 10)
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnAgainFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnAgainFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 1;
                }
                else
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnEasyFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnEasyFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 3;
                }
            }
            else if (possibilitiesFinalCutPro == 11)
            {
                // Again and Obvious: 1–10 picks Again and only 11 picks Obvious, so Obvious gets 1
                // of 11 values.
                if (importantFinalCutPro <= 10)
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnAgainFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnAgainFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 1;
                }
                else
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnObviousFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnObviousFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 4;
                }
            }
            else if (possibilitiesFinalCutPro == 18)
            {
                // Again, Hard and Easy: 1–10 picks Again, 11–15 Hard, 16–18 Easy, i.e. 10, 5 and 3
                // of 18 values.
                if (importantFinalCutPro <= 10)
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnAgainFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnAgainFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 1;
                }
                else if (importantFinalCutPro >= 11 && importantFinalCutPro <= 15)
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnHardFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnHardFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 2;
                }
                else
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnEasyFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnEasyFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 3;
                }
            }
            else if (possibilitiesFinalCutPro == 16)
            {
                // Again, Hard and Obvious: 1–10 picks Again, 11–15 Hard, and 16 Obvious, so the
                // values split 10, 5 and 1 of 16.
                if (importantFinalCutPro <= 10)
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnAgainFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnAgainFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 1;
                }
                else if (importantFinalCutPro >= 11 && importantFinalCutPro <= 15)
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnHardFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnHardFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 2;
                }
                else
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnObviousFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnObviousFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 4;
                }
            }
            else if (possibilitiesFinalCutPro == 19)
            {
                // All four piles: 1–10 Again, 11–15 Hard, 16–18 Easy, 19 Obvious. Example:
                // randomNumber 57 gives 57 % 19 = 0, so importance is 1 and the Again pile is
                // used.
                if (importantFinalCutPro <= 10)
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnAgainFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnAgainFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 1;
                }
                else if (importantFinalCutPro >= 11 && importantFinalCutPro <= 15)
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnHardFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnHardFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 2;
                }
                else if (importantFinalCutPro >= 16 && importantFinalCutPro <= 18)
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnEasyFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnEasyFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 3;
                }
                else
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnObviousFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnObviousFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 4;
                }
            }
            else if (possibilitiesFinalCutPro == 8)
            {
                // Hard and Easy: 1–5 picks Hard (5 of 8 values), 6–8 picks Easy (3 of 8).
                if (importantFinalCutPro <= 5)
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnHardFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnHardFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 2;
                }
                else
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnEasyFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnEasyFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 3;
                }
            }
            else if (possibilitiesFinalCutPro == 6)
            {
                // Hard and Obvious: 1–5 picks Hard and 6 picks Obvious.
                if (importantFinalCutPro <= 5)
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnHardFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnHardFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 2;
                }
                else
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnObviousFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnObviousFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 4;
                }
            }
            else if (possibilitiesFinalCutPro == 9)
            {
                // Hard, Easy and Obvious: 1–5 picks Hard, 6–8 Easy, and 9 Obvious.
                if (importantFinalCutPro <= 5)
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnHardFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnHardFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 2;
                }
                else if (importantFinalCutPro >= 6 && importantFinalCutPro <= 8)
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnEasyFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnEasyFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 3;
                }
                else
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnObviousFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnObviousFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 4;
                }
            }
            else if (possibilitiesFinalCutPro == 4)
            {
                // Easy and Obvious: 1–3 picks Easy and 4 picks Obvious.
                if (importantFinalCutPro <= 3)
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnEasyFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnEasyFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 3;
                }
                else
                {
                    randomIndexFinalCutPro = random123.Next(fullCollectionFinalCutPro.toLearnObviousFinalCutPro.Count);
                    this.currentQaAFinalCutPro = fullCollectionFinalCutPro.toLearnObviousFinalCutPro[randomIndexFinalCutPro];
                    this.currentButtonQaAFinalCutPro = 4;
                }
            }
            // Shows the card chosen above, or the card just rated if none of the branches assigned
            // a new one.
            this.setDisplayQaAFinalCutPro(this.currentQaAFinalCutPro);
        }
        private async void backToFlashcardPageFinalCutPro()
        {
            // Pushes a new flashcard list page without awaiting it, then awaits an alert with the
            // localized title and message.
            Navigation.PushAsync(new FlashcardPageFinalCutPro(null));
            await DisplayAlert((App.LanguageMenuApp123FinalCutPro.LabelAlert123FinalCutPro).Trim(), (App.LanguageMenuApp123FinalCutPro.MessageFlashcard21a123FinalCutPro).Trim(), "OK");
        }
        /// <summary>
        /// Resets the answer label to its prompt. This tap handler captures the card passed in, not
        /// the field, and replaces the label's earlier handlers.
        /// </summary>
        private async void setDisplayQaAFinalCutPro(IQaALanguageFinalCutPro qaALanguageFinalCutPro)
        {
            // The question and the answer are HTML-decoded the same way as in the constructor.
            this.lblRow1FinalCutPro.Text = HttpUtility.HtmlDecode(qaALanguageFinalCutPro.QuestionFinalCutPro);
            this.lblRow2FinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.LabelShowAnswer123FinalCutPro;
            this.lblRow2FinalCutPro.GestureRecognizers.Clear();
            var tapGestureRecognizer123 = new TapGestureRecognizer();
            tapGestureRecognizer123.Tapped += (s, e) => {
                this.lblRow2FinalCutPro.Text = HttpUtility.HtmlDecode(qaALanguageFinalCutPro.AnswerFinalCutPro);
            };
            this.lblRow2FinalCutPro.GestureRecognizers.Add(tapGestureRecognizer123);
        }
        /// <summary>
        /// Again rating. When flashcard ads are on, the interstitial is awaited before the rating
        /// is applied, so the next card appears only after that call returns.
        /// </summary>
        private async void ButtonAgainFinalCutPro(object sender, EventArgs args)
        {
            if (AppConstantsFinalCutPro.ShowAdsFlashcard)
            {
                await DependencyService.Get<IAdmobInterstitialAds>().Display(AppConstantsFinalCutPro.InterstitialAllAdsFlashcard);
            }
            int fromButtonFinalCutPro = 1;

            // The collection step runs before the draw, while currentQaAFinalCutPro is still the
            // rated card.
            if (this.addToCollectionFinalCutPro)
            {
                this.addTranslateCollectionFinalCutPro();
            }

            // A rating of 1 never removes the card from its pile, because removal needs a rating
            // above the pile number and no pile is numbered below 1.
            this.getRandomQaAFinalCutPro(fromButtonFinalCutPro);
        }
        
    }
}
