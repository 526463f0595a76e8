/*
 * Creates or edits one question-and-answer card that is kept in the app's database context. The
 * constructor that is used decides what Save does: it adds a new entity or updates the card that
 * was passed in. Delete acts only on a card that already exists. While the page is shown, a banner
 * flag is read from the first row of a management table and re-read every ten seconds, and a
 * counter that rises on each appearance and disappearance retires old timers. Labels take their
 * text from the app's current language strings.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using FinalCutPro.DataContext;
using FinalCutPro.Entity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Settings;

namespace FinalCutPro
{
    public partial class ManagementCardPageFinalCutPro : ContentPage, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// The card being edited. The parameterless constructor leaves a fresh instance here, so
        /// Save always has an object to fill.
        /// </summary>
        private QaALanguageUserFinalCutPro qaALanguage = new QaALanguageUserFinalCutPro();
        AppDbContext _contextFinalCutPro;
        /// <summary>
        /// True while the card has not been stored yet. It makes ButtonSave add instead of update,
        /// and it makes ButtonDelete do nothing.
        /// </summary>
        bool newQA;

        bool _isSomethingVisible;
        // Raised on each appearance and disappearance. A banner re-check runs only while this still
        // holds the value it started with.
        int bannerCheckFinalCutPro;
        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the value is unchanged,
        /// so anything bound to this page refreshes after each check.
        /// </summary>
        public bool IsSomethingVisible
        {
            set
            {
                _isSomethingVisible = value;
                RaisePropertyChanged(nameof(IsSomethingVisible));
            }
            get
            {
                return _isSomethingVisible;
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public ManagementCardPageFinalCutPro()
        {
            InitializeComponent();
            newQA = true;
        }

        public ManagementCardPageFinalCutPro(QaALanguageUserFinalCutPro qaALanguage)
        {
            InitializeComponent();
            this.qaALanguage = qaALanguage;
            newQA = false;
        }

        protected override void OnAppearing()
        {
            // When App.showBanner is true, the banner is hidden and the page reads no database
            // value and starts no timer.
            if (App.showBanner)  //NO SHOW
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsSomethingVisible = false;
                });
                BindingContext = this;
            }
            else
            {
                _contextFinalCutPro = App.GetContextFinalCutPro();
                // Only the first row is read. A BannerTimer of 300 shows the banner and 301 hides
                // it.
                bool showBanner = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer <= 300;
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsSomethingVisible = showBanner;
                });
                BindingContext = this;
                _contextFinalCutPro.SaveChanges();

                // Each appearance takes its own counter value. For example, the first appearance
                // gets 1, and its timer keeps running while the field stays 1. Disappearing makes
                // the field 2, so the next tick returns false. Appearing again makes it 3, which
                // retires the timer holding 1 and keeps the new one.
                int bannerCheck = ++bannerCheckFinalCutPro;
                Task.Run(async () =>
                {
                    // This callback repeats every ten seconds until the page disappears or appears
                    // again. A fresh context is fetched on each tick so that values saved elsewhere
                    // are seen.
                    Device.StartTimer(TimeSpan.FromSeconds(10), () =>
                    {
                        // This logs the value from the previous context, before the refresh below.
                        Console.WriteLine(" 10 SECOND INTERVAL: " + _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer.ToString());
                        _contextFinalCutPro = App.GetContextFinalCutPro();
                        showBanner = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer <= 300;
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            IsSomethingVisible = showBanner;
                        });
                        _contextFinalCutPro.SaveChanges();
                        BindingContext = this;
                        // Returning false stops Device.StartTimer from calling back again.
                        return bannerCheck == bannerCheckFinalCutPro;
                    });
                });
            }

            // This runs on both branches. Each appearance resets the texts from the current
            // language and refills the editors from the card, which replaces any unsaved edits.
            InitializeSettings();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Moving the counter makes the running timer's captured value stale, so that timer
            // stops on its next tick.
            bannerCheckFinalCutPro++;
        }

        async void OnButtonClicked(object sender, EventArgs args)
        {
            Console.WriteLine("----------------CLICK----------------");
        }

        void InitializeSettings()
        {
            Title = App.LanguageMenuApp123FinalCutPro.MenuManagement123FinalCutPro;
            lblQuestion.Text = App.LanguageMenuApp123FinalCutPro.LabelQuestion123FinalCutPro;
            lblAnswer.Text = App.LanguageMenuApp123FinalCutPro.LabelAnswer123FinalCutPro;
            btDelete.Text = App.LanguageMenuApp123FinalCutPro.LabelDelete123FinalCutPro;
            btSave.Text = App.LanguageMenuApp123FinalCutPro.ButtonSave123FinalCutPro;
            // With no card, the editors start empty.
            editorQuestion.Text = qaALanguage != null ? qaALanguage.QuestionFinalCutPro : "";
            editorAnswer.Text = qaALanguage != null ? qaALanguage.AnswerFinalCutPro : "";
        }

        void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Empty text is allowed, so the field can be cleared. Any other text must parse as a
            // double, or the previous text is put back.
            if (!string.IsNullOrEmpty(e.NewTextValue))
            {
                double providedValue;

                if (!(double.TryParse(e.NewTextValue, out providedValue)))
                {
                    ((Entry)sender).Text = e.OldTextValue;
                }
            }
        }

        async void ButtonDelete(object sender, EventArgs args)
        {
            if (!newQA)
            {
                _contextFinalCutPro = App.GetContextFinalCutPro();
                // Single needs exactly one stored card with this GUID.
                _contextFinalCutPro.QaALanguageUserFinalCutPro.Remove(_contextFinalCutPro.QaALanguageUserFinalCutPro.Single(x => x.GUIDFinalCutPro == qaALanguage.GUIDFinalCutPro));
                _contextFinalCutPro.SaveChanges();
                // A new list page is pushed onto the stack rather than returning to an earlier
                // one.
                await Navigation.PushAsync(new ManagementFlashcardPageFinalCutPro());
            }
        }

        async void ButtonSave(object sender, EventArgs args)
        {
            qaALanguage.QuestionFinalCutPro = editorQuestion.Text.ToString();
            qaALanguage.AnswerFinalCutPro = editorAnswer.Text.ToString();
            _contextFinalCutPro = App.GetContextFinalCutPro();
            if (newQA)
            {
                // New cards go into "My Collection" with all four counters at zero and the current
                // time as their last use.
                qaALanguage.CategoryFinalCutPro = "My Collection";
                qaALanguage.AgainSystem123FinalCutPro = 0;
                qaALanguage.HardSystem123FinalCutPro = 0;
                qaALanguage.EasySystem123FinalCutPro = 0;
                qaALanguage.ObviousSystem123FinalCutPro = 0;
                qaALanguage.LastTime123FinalCutPro = DateTime.Now;
                qaALanguage.TranslatedFinalCutPro = true;
                qaALanguage.FirstUsedFinalCutPro = true;
                _contextFinalCutPro.QaALanguageUserFinalCutPro.Add(qaALanguage);
            }
            else
            {
                // Update marks the whole entity as modified, so every property is written on
                // SaveChanges.
                _contextFinalCutPro.QaALanguageUserFinalCutPro.Update(qaALanguage);
            }
            _contextFinalCutPro.SaveChanges();
            // Once stored, the card is no longer new: saving it again from this page updates it.
            newQA = false;
            await Navigation.PushAsync(new ManagementFlashcardPageFinalCutPro());
        }
    }
}
