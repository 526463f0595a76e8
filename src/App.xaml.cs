/*
 * Xamarin.Forms application class that prepares the local database, keeps the selected languages
 * and settings in static properties, and runs background timers for the app's lifetime. The
 * constructor makes sure the schema exists, fills it from embedded XML on first run, then loads
 * the menu language row, the layout settings and the saved theme before and after building the
 * main page. OnStart starts a 25-second timer that translates one untranslated flashcard per tick
 * on a worker task, and a 30-second connectivity timer that warns and finally ends the process
 * after a long offline stretch. Each database step opens a fresh context through
 * GetContextFinalCutPro, and most of them read the first row of the management table.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FinalCutPro.DataContext;
using FinalCutPro.Entity;
using FinalCutPro.Helpers;
using FinalCutPro.Interfaces;
using FinalCutPro.Models;
using FinalCutPro.Services;
using FinalCutPro.Translation;
using FinalCutPro.XML;
using FinalCutPro.XML.Model;
using Nancy.Json;
using Xamarin.Essentials;
using Xamarin.Forms;


namespace FinalCutPro
{
    public partial class App
    {
        /// <summary>
        /// Each step replaces this field with a new context from GetContextFinalCutPro; the timers
        /// on the main thread and the constructor all share it.
        /// </summary>
        private AppDbContext _contextFinalCutPro;

        /// <summary>
        /// Holds the menu text for the selected menu language. The connectivity alerts read their
        /// titles and messages from it, so it must not be null once the timer runs.
        /// SetLanugageMenuFinalCutPro replaces it.
        /// </summary>
        public static LanguageMenuApp123FinalCutPro LanguageMenuApp123FinalCutPro { get; set; }
        public static SettingsLayout123FinalCutPro SettingsLayout123FinalCutPro { get; set; }
        /// <summary>
        /// Each call to addToCounterFinalCutPro adds one, whatever argument is passed.
        /// </summary>
        public static int counterFinalCutPro { get; set; }

        /// <summary>
        /// Counts consecutive 30-second ticks without internet. At 5 ticks (about 150 s) the first
        /// warning shows, at 10 (about 300 s) the second, and at 12 (about 360 s) the process is
        /// killed.
        /// </summary>
        private int counterKillerApplicationFinalCutPro = 0;
        // True while the connectivity timer is running; it stops on its first tick after OnSleep.
        private bool tasksTimerFinalCutPro;

        /// <summary>
        /// Set to true only in the constructor, when the stored banner counter has already reached
        /// 300.
        /// </summary>
        public static bool showBanner;

        public static void addToCounterFinalCutPro(int lang)
        {
            counterFinalCutPro++;
        }

        /// <summary>
        /// Delegates to SetLanugageMenuFinalCutPro, which saves the choice and reloads the menu
        /// text.
        /// </summary>
        public static void SetLanguageMenuFinalCutPro(int langFinalCutPro)
        {
            SetLanugageMenuFinalCutPro(langFinalCutPro);

        }

        /// <summary>
        /// Delegates to SetFlashcardLanguageFinalCutPro. The stored flashcard language decides
        /// which collection the translation timer works on.
        /// </summary>
        public static void SetLanguageFlashcardFinalCutPro(int langFinalCutPro)
        {
            SetFlashcardLanguageFinalCutPro(langFinalCutPro);
        }

        /// <summary>
        /// Gates the connectivity timer. OnStart and OnResume set it, and OnSleep clears it.
        /// </summary>
        private bool taskRunFinalCutPro = true;
        public App()
        {
            // The component must be initialized before the theme is loaded into it.
            InitializeComponent();
            ThemeManagerFinalCutPro.LoadThemeFinalCutPro();


            // Creates the schema on a throwaway context if it is missing, so every later query has
            // tables to read.
            GetContextFinalCutPro().Database.EnsureCreated();

            // Empty placeholders keep both statics non-null until the rows are read below.
            LanguageMenuApp123FinalCutPro = new LanguageMenuApp123FinalCutPro();
            SettingsLayout123FinalCutPro = new SettingsLayout123FinalCutPro();
            // Seeds on first run or reapplies the stored menu language. Either way the management
            // row exists after this call.
            LoadDATABASEFinalCutPro();
            _contextFinalCutPro = GetContextFinalCutPro();
            // Take(1).SingleOrDefault yields null on an empty table, and the dereference below
            // would then throw, so seeding must have left at least one management row.
            var management123FinalCutPro = _contextFinalCutPro.Management123FinalCutPro.AsParallel().ToList().Take(1).SingleOrDefault();
            _contextFinalCutPro.SaveChanges();


            // Writes the stored menu language ID back and loads its menu row before MainPage is
            // built, so the page starts with the menu text in place.
            SetLanugageMenuFinalCutPro(management123FinalCutPro.IDSelectedLanguageMenu123FinalCutPro);
            MainPage = new MainPageFinalCutPro();


            // Applies the saved theme after MainPage exists. When nothing valid is saved, the
            // theme loaded earlier stays.
            SetupCurrentThemeFinalCutPro();
            _contextFinalCutPro = GetContextFinalCutPro();
            // Re-reads the menu row for the stored menu language. FirstOrDefault leaves null when
            // no row has that ID.
            LanguageMenuApp123FinalCutPro = _contextFinalCutPro.LanguageMenuApp123FinalCutPro.AsParallel().ToList().AsParallel().
                Where(x => x.IDLanguage123FinalCutPro == management123FinalCutPro.IDSelectedLanguageMenu123FinalCutPro).
                FirstOrDefault();

            _contextFinalCutPro.SaveChanges();

            _contextFinalCutPro = GetContextFinalCutPro();
            // Takes the first layout settings row, or null if the table is empty.
            SettingsLayout123FinalCutPro = _contextFinalCutPro.SettingsLayout123FinalCutPro.AsParallel().ToList().ToList().Take(1).SingleOrDefault();
            _contextFinalCutPro.SaveChanges();

            _contextFinalCutPro = GetContextFinalCutPro();
            // BannerTimer is a persisted count of seconds that grows by 5 every 5 s. Below 300
            // (five minutes summed over all launches) counting goes on; otherwise the banner flag
            // is set at once.
            if (_contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer < 300)
            {
                CheckBannerTimer();
            }
            else
            {
                showBanner = true;
            }

            _contextFinalCutPro.SaveChanges();
        }


        /// <summary>
        /// Reads the stored seconds count from the first management row on a fresh context.
        /// </summary>
        public int bannerTimer()
        {
            _contextFinalCutPro = GetContextFinalCutPro();
            var source = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer;
            _contextFinalCutPro.SaveChanges();
            return source;
        }

        public void SetupCurrentThemeFinalCutPro()
        {
            // Reads the theme name stored under the "CurrentAppTheme" key. A missing key or a name
            // that is not a ThemeFinalCutPro value changes nothing.
            var savedTheme = Preferences.Get("CurrentAppTheme", null);
            if (savedTheme != null)
            {
                if (Enum.TryParse(savedTheme, out ThemeFinalCutPro appTheme))
                {
                    ThemeHelper.SetAppTheme(appTheme);
                }
            }
        }

        public LanguageMenuApp123FinalCutPro GetMenuFinalCutPro()
        {
            return LanguageMenuApp123FinalCutPro;
        }



        /// <summary>
        /// Saves a new menu language and reloads the static menu text for it. It ends by sending
        /// "OneMessage" through MessagingCenter so subscribers can refresh.
        /// </summary>
        public static void SetLanugageMenuFinalCutPro(int idLanguageSetFinalCutPro)
        {
            var contextFinalCutPro = GetContextFinalCutPro();
            var management123FinalCutPro = contextFinalCutPro.Management123FinalCutPro.AsParallel().ToList().Take(1).SingleOrDefault();
            // The row is tracked by this context, so the save just below already writes the new
            // ID.
            management123FinalCutPro.IDSelectedLanguageMenu123FinalCutPro = idLanguageSetFinalCutPro;
            contextFinalCutPro.SaveChanges();

            var context = GetContextFinalCutPro();
            // Matches on the language ID. If no menu row has it, the static becomes null.
            LanguageMenuApp123FinalCutPro = context.LanguageMenuApp123FinalCutPro.ToList().AsParallel().
                Where(x => x.IDLanguage123FinalCutPro == idLanguageSetFinalCutPro).
                FirstOrDefault();
            context.SaveChanges();

            var context2 = GetContextFinalCutPro();
            // Attaches the same row to a second context and saves it again, so the ID is written
            // twice.
            context2.Management123FinalCutPro.Update(management123FinalCutPro);
            context2.SaveChanges();

            MessagingCenter.Send(Xamarin.Forms.Application.Current as App, "OneMessage", "str");
        }

        /// <summary>
        /// Like SetLanugageMenuFinalCutPro, but for the flashcard language: it only stores the ID,
        /// reloads nothing and sends no message.
        /// </summary>
        public static void SetFlashcardLanguageFinalCutPro(int idLanguageSet)
        {
            var context = GetContextFinalCutPro();
            var management123FinalCutPro = context.Management123FinalCutPro.ToList().Take(1).SingleOrDefault();
            management123FinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro = idLanguageSet;
            context.SaveChanges();

            var context2 = GetContextFinalCutPro();
            context2.Management123FinalCutPro.Update(management123FinalCutPro);
            context2.SaveChanges();
        }

        
        
        /// <summary>
        /// Every call builds a new context on the fixed database file, whose full path comes from
        /// the platform's IConfigDataBaseFinalCutPro service. Most callers here never dispose it.
        /// </summary>
        public static AppDbContext GetContextFinalCutPro()
        {
            return new AppDbContext(DependencyService.Get<IConfigDataBaseFinalCutPro>().GetFullPathFinalCutPro("AppFinalCutPro_3_21.db"));
        }
        
        /// <summary>
        /// Picks the start-up path. If no management row has FirstBuild123FinalCutPro set,
        /// including when the table is empty, the run counts as a first run.
        /// </summary>
        private void LoadDATABASEFinalCutPro()
        {
            _contextFinalCutPro = GetContextFinalCutPro();
            var managementFinalCutPro = _contextFinalCutPro.Management123FinalCutPro.AsParallel().ToList();
            _contextFinalCutPro.SaveChanges();
            var json = new JavaScriptSerializer().Serialize(managementFinalCutPro);

            if (managementFinalCutPro.Where(x => x.FirstBuild123FinalCutPro).ToList().Count == 0)
            {
                // The first loader gets only the language XML resource, and its first-run step
                // runs before the full seeding.
                var firstBuild = new LoadDataFinalCutPro(new LoadXMLFinalCutPro<LanguageSelectAppFinalCutPro>("FinalCutPro.XML.File.TrLate.xml"));
                firstBuild.firstRunFinalCutPro();
                LoadFirstRunFinalCutPro();

            }
            else
            {
                LoadUsualRunFinalCutPro();
            }

        }

        private void LoadFirstRunFinalCutPro()
        {
            // The second loader reads both embedded resources: the language list and the
            // question-and-answer set.
            var firstBuild = new LoadDataFinalCutPro(new LoadXMLFinalCutPro<LanguageSelectAppFinalCutPro>("FinalCutPro.XML.File.TrLate.xml"),
                new LoadXMLFinalCutPro<QuestionAndAnswerFinalCutPro>("FinalCutPro.XML.File.FinalCutPro.xml"));
            firstBuild.setLanguagesFinalCutPro();
            firstBuild.setMenuLanguage();
            firstBuild.setQuestionAndAnswerFinalCutPro();
            firstBuild.controlAddToDatabaseFinalCutPro();

            _contextFinalCutPro = GetContextFinalCutPro();
            // After seeding, reapplies the stored menu language so the static menu text is loaded
            // and the message is sent.
            SetLanugageMenuFinalCutPro(_contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault()
                                 .IDSelectedLanguageMenu123FinalCutPro);
            _contextFinalCutPro.SaveChanges();
        }
        private void LoadUsualRunFinalCutPro()
        {
            _contextFinalCutPro = GetContextFinalCutPro();
            // On later runs the data already exists, so only the stored menu language is
            // reapplied.
            SetLanugageMenuFinalCutPro(_contextFinalCutPro.Management123FinalCutPro.AsParallel().ToList().Take(1).SingleOrDefault()
                                 .IDSelectedLanguageMenu123FinalCutPro);
            _contextFinalCutPro.SaveChanges();
        }

        protected override void OnStart()
        {
            // Starts the translation timer first, then sets the flag and starts the connectivity
            // timer.
            QuickyTranslateFinalCutPro();
            taskRunFinalCutPro = true;
            tasksFinalCutPro();
        }

        private void tasksFinalCutPro()
        {
            tasksTimerFinalCutPro = true;
            // Device.StartTimer repeats while the callback returns true. tasksTimerFinalCutPro
            // mirrors that, so OnResume can tell whether a new timer is needed.
            Device.StartTimer(TimeSpan.FromSeconds(30), () =>
            {
                lock (new object())
                {
                    // After OnSleep the check is skipped, and the callback below returns false,
                    // which ends the timer.
                    if (taskRunFinalCutPro)
                    {
                        bool hasInternet = Connectivity.NetworkAccess == NetworkAccess.Internet;
                        if (!hasInternet)
                        {

                            counterKillerApplicationFinalCutPro = counterKillerApplicationFinalCutPro + 1;
                            if (counterKillerApplicationFinalCutPro == 5)
                            {
                                // Both warnings share the 1d title and differ in message text (1e,
                                // then 1f). The counter must hit 5 or 10 exactly, so each warning
                                // shows once per offline stretch.
                                Current.MainPage.DisplayAlert(LanguageMenuApp123FinalCutPro.MessageHomePage1d123FinalCutPro.Trim(),
                                    LanguageMenuApp123FinalCutPro.MessageHomePage1e123FinalCutPro.Trim(), "OK");
                            }
                            else if (counterKillerApplicationFinalCutPro == 10)
                            {
                                Current.MainPage.DisplayAlert(LanguageMenuApp123FinalCutPro.MessageHomePage1d123FinalCutPro.Trim(),
                                    LanguageMenuApp123FinalCutPro.MessageHomePage1f123FinalCutPro.Trim(), "OK");
                            }
                            else if (counterKillerApplicationFinalCutPro == 12)
                            {
                                // Twelve offline ticks in a row end the process at once; nothing
                                // runs after this.
                                var currentProcess = Process.GetCurrentProcess();
                                currentProcess.Kill();
                            }
                        }
                        else
                        {
                            // Any online tick starts the count again. For example, 4 offline
                            // ticks, then 1 online tick, then 4 more offline ticks never reach the
                            // first warning.
                            counterKillerApplicationFinalCutPro = 0;
                        }
                    }

                    _ = Task.Run(async () =>
                      {
                          return true;
                      });

                    // Returning false stops the Device timer. The flag is cleared in OnSleep, and
                    // OnResume starts the timer again if it stopped.
                    tasksTimerFinalCutPro = taskRunFinalCutPro;
                    return taskRunFinalCutPro;
                }
            });

            
        }

        /// <summary>
        /// Clearing the flag makes the connectivity timer return false on its next tick, which
        /// stops it. OnResume sets the flag again and restarts the timer if it has stopped.
        /// </summary>
        protected override void OnSleep()
        {
            taskRunFinalCutPro = false;

        }
        protected override void OnResume()
        {
            taskRunFinalCutPro = true;
            // If sleep and resume both fall within one 30-second tick, the timer never returned
            // false, the flag is still true, and the running timer just continues instead of a
            // second one starting.
            if (!tasksTimerFinalCutPro)
                tasksFinalCutPro();
        }

        /// <summary>
        /// Keeps adding to the persisted banner counter for as long as the app runs. Reaching 300
        /// takes 60 ticks, which is five minutes of counting summed over launches.
        /// </summary>
        private void CheckBannerTimer()
        {
            _ = Task.Run(async () =>
            {
                Device.StartTimer(TimeSpan.FromSeconds(5), () =>
                {
                    Console.WriteLine("5 SECOND");
                    _contextFinalCutPro = GetContextFinalCutPro();
                    // The row is tracked, so the save writes the added 5 seconds; the context is
                    // then disposed.
                    _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault().BannerTimer += 5;
                    _contextFinalCutPro.SaveChanges();
                    _contextFinalCutPro.Dispose();
                    // Returning true keeps the timer going, even past 300.
                    return true;
                });
            });
        }

        /// <summary>
        /// Every 25 s, works out which question-and-answer collection matches the flashcard
        /// language and, if that collection's status is 2, starts a task that translates its first
        /// untranslated card from the English set.
        /// </summary>
        public void QuickyTranslateFinalCutPro()
        {
            _contextFinalCutPro = GetContextFinalCutPro();
            if (_contextFinalCutPro == null)
            {
                GetContextFinalCutPro().Database.EnsureCreated();
                _contextFinalCutPro = GetContextFinalCutPro();
            }

            Device.StartTimer(TimeSpan.FromSeconds(25), () =>
            {
                _contextFinalCutPro = GetContextFinalCutPro();
                var management123FinalCutPro = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault();
                _contextFinalCutPro.SaveChanges();

                _contextFinalCutPro = GetContextFinalCutPro();
                var listTableSystem123FinalCutPro = _contextFinalCutPro.ListTableSystem123FinalCutPro.ToList().Take(1).SingleOrDefault();
                _contextFinalCutPro.SaveChanges();

                short numberCollectionFinalCutPro = 0;
                int status = 0;

                LoadXMLFinalCutPro<LanguageSelectAppFinalCutPro> langXMLFinalCutPro = new LoadXMLFinalCutPro<LanguageSelectAppFinalCutPro>("FinalCutPro.XML.File.TrLate.xml");
                // First throws if the embedded language list has no entry for the stored flashcard
                // language. Otherwise idLangXML equals that stored ID.
                short idLangXML = langXMLFinalCutPro.collectionFinalCutPro.First(x => x.IDLanguage123FinalCutPro == management123FinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro).IDLanguage123FinalCutPro;

                // The checks run in order and a later match overwrites an earlier one, so if one
                // ID appears in several slots, the highest slot number wins. If none match,
                // collection 0 and status 0 stay, and nothing is translated on this tick.
                if (management123FinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystem123FinalCutPro.IDENGQaA1FinalCutPro)
                {
                    status = listTableSystem123FinalCutPro.ID1StatusFinalCutPro;
                    numberCollectionFinalCutPro = 1;
                }
                if (management123FinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystem123FinalCutPro.IDLanguageQaA2FinalCutPro ||
                    idLangXML == listTableSystem123FinalCutPro.IDLanguageQaA2FinalCutPro)
                {
                    numberCollectionFinalCutPro = 2;
                    status = listTableSystem123FinalCutPro.ID2StatusFinalCutPro;

                }
                if (management123FinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystem123FinalCutPro.IDLanguageQaA3FinalCutPro)
                {
                    status = listTableSystem123FinalCutPro.ID3StatusFinalCutPro;
                    numberCollectionFinalCutPro = 3;
                }
                if (management123FinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystem123FinalCutPro.IDLanguageQaA4FinalCutPro)
                {
                    status = listTableSystem123FinalCutPro.ID4StatusFinalCutPro;
                    numberCollectionFinalCutPro = 4;
                }
                if (management123FinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro == listTableSystem123FinalCutPro.IDLanguageQaA5FinalCutPro)
                {
                    status = listTableSystem123FinalCutPro.ID5StatusFinalCutPro;
                    numberCollectionFinalCutPro = 5;
                }

                _contextFinalCutPro = GetContextFinalCutPro();
                // Loads the language row for the flashcard language; the translation calls below
                // pass it as the target language.
                LanguageSelectApp123FinalCutPro languageFinalCutPro = _contextFinalCutPro.LanguageSelectApp123FinalCutPro
                    .FirstOrDefault(x => x.IDLanguage123FinalCutPro == (idLangXML == listTableSystem123FinalCutPro.IDLanguageQaA2FinalCutPro
                    ? idLangXML : management123FinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro));
                _contextFinalCutPro.SaveChanges();

                // Only status 2 starts work. The task sets status 3 once its collection has no
                // untranslated cards left.
                if (status == 2)
                {
                    if (_contextFinalCutPro == null)
                    {
                        GetContextFinalCutPro().Database.EnsureCreated();
                        _contextFinalCutPro = GetContextFinalCutPro();
                    }

                    int ID = -1;

                    lock (_contextFinalCutPro)
                    {
                    }

                    // The tick returns without waiting, so the timer's next tick does not wait for
                    // this task either.
                    _ = Task.Run(async () =>
                      {
                          // The task keeps its own context: the timers on the main thread replace
                          // the shared field while it runs.
                          AppDbContext _contextFinalCutPro = GetContextFinalCutPro();
                          // Collection 1 has no query, so ID stays -1 and the branch below changes
                          // no status.
                          if (numberCollectionFinalCutPro == 2)
                          {
                              // FirstOrDefault on the projected int keys returns 0 when no
                              // untranslated card is left; the check below relies on that.
                              ID = _contextFinalCutPro.QaALanguageSystem2FinalCutPro.Where(x => x.TranslatedFinalCutPro == false).Select(x => x.GUIDFinalCutPro).FirstOrDefault();

                          }
                          else if (numberCollectionFinalCutPro == 3)
                          {
                              ID = _contextFinalCutPro.QaALanguageSystem3FinalCutPro.Where(x => x.TranslatedFinalCutPro == false).Select(x => x.GUIDFinalCutPro).FirstOrDefault();

                          }
                          else if (numberCollectionFinalCutPro == 4)
                          {
                              ID = _contextFinalCutPro.QaALanguageSystem4FinalCutPro.Where(x => x.TranslatedFinalCutPro == false).Select(x => x.GUIDFinalCutPro).FirstOrDefault();

                          }
                          else if (numberCollectionFinalCutPro == 5)
                          {
                              ID = _contextFinalCutPro.QaALanguageSystem5FinalCutPro.Where(x => x.TranslatedFinalCutPro == false).Select(x => x.GUIDFinalCutPro).FirstOrDefault();
                          }

                          _contextFinalCutPro.SaveChanges();

                          // Both -1 and 0 mean nothing to translate in this collection, so its
                          // status is set to 3 and there is no card to look up.
                          if (ID == -1||ID==0)
                          {
                              _contextFinalCutPro = GetContextFinalCutPro();
                              // Re-reads the status row on a fresh context, so the new status 3 is
                              // saved over current data.
                              var listTableSystemFinalCutPro = _contextFinalCutPro.ListTableSystem123FinalCutPro.ToList().Take(1).SingleOrDefault();
                              _contextFinalCutPro.SaveChanges();
                              if (numberCollectionFinalCutPro == 2)
                              {
                                  listTableSystemFinalCutPro.ID2StatusFinalCutPro = 3;
                              }
                              if (numberCollectionFinalCutPro == 3)
                              {
                                  listTableSystemFinalCutPro.ID3StatusFinalCutPro = 3;
                              }
                              if (numberCollectionFinalCutPro == 4)
                              {
                                  listTableSystemFinalCutPro.ID4StatusFinalCutPro = 3;
                              }
                              if (numberCollectionFinalCutPro == 5)
                              {
                                  listTableSystemFinalCutPro.ID5StatusFinalCutPro = 3;
                              }
                              _contextFinalCutPro.SaveChanges();
                              return true;
                          }

                          _contextFinalCutPro = GetContextFinalCutPro();
                          // Looks up the English card by the same GUID, so target and English
                          // collections must share keys.
                          var englishQuestionAnswerFinalCutPro = _contextFinalCutPro.QaALanguageEngSystemFinalCutPro.FirstOrDefault(x => x.GUIDFinalCutPro == ID);
                          _contextFinalCutPro.SaveChanges();

                          var questionEngOriginalFinalCutPro = englishQuestionAnswerFinalCutPro.QuestionFinalCutPro;
                          var answerEngOriginalFinalCutPro = englishQuestionAnswerFinalCutPro.AnswerFinalCutPro;

                          TranslateFinalCutPro translateFinalCutPro = new TranslateFinalCutPro();
                          // Each of the two waits comes before a translation call, so one card
                          // takes at least 22 seconds.
                          Thread.Sleep(11000);
                          string questionTranslatedFinalCutPro = translateFinalCutPro.getTranslateAsyncFinalCutPro(questionEngOriginalFinalCutPro, languageFinalCutPro);
                          Thread.Sleep(11000);

                          string answerTranslatedFinalCutPro = translateFinalCutPro.getTranslateAsyncFinalCutPro(answerEngOriginalFinalCutPro, languageFinalCutPro);


                          // If either translation is blank, the card stays untranslated, and a
                          // later tick picks it again as the first untranslated card.
                          if (questionTranslatedFinalCutPro.Trim() != "" && answerTranslatedFinalCutPro.Trim() != "")
                          {
                              UpdateQaAItemFinalCutPro(ID, numberCollectionFinalCutPro, questionTranslatedFinalCutPro, answerTranslatedFinalCutPro);
                          }

                          return true;
                      });

                    }
                    return true;

            });

        }
        /// <summary>
        /// Writes a finished translation into collection 2 to 5. It loads the card by GUID on its
        /// own context, sets the question, the answer and the translated flag, and saves. For any
        /// other collection number the save writes nothing.
        /// </summary>
        private static void UpdateQaAItemFinalCutPro(int ID, short numberCollection, string questionToTranslate, string answerToTranslate)
        {
            AppDbContext context1 = GetContextFinalCutPro();
            if (numberCollection == 2)
            {
                var qaAItem = context1.QaALanguageSystem2FinalCutPro.FirstOrDefault(x => x.GUIDFinalCutPro == ID);
                qaAItem.QuestionFinalCutPro = questionToTranslate;
                qaAItem.AnswerFinalCutPro = answerToTranslate;
                qaAItem.TranslatedFinalCutPro = true;
            }
            else if (numberCollection == 3)
            {

                var qaAItem = context1.QaALanguageSystem3FinalCutPro.FirstOrDefault(x => x.GUIDFinalCutPro == ID);
                qaAItem.QuestionFinalCutPro = questionToTranslate;
                qaAItem.AnswerFinalCutPro = answerToTranslate;
                qaAItem.TranslatedFinalCutPro = true;
            }
            else if (numberCollection == 4)
            {

                var qaAItem = context1.QaALanguageSystem4FinalCutPro.FirstOrDefault(x => x.GUIDFinalCutPro == ID);
                qaAItem.QuestionFinalCutPro = questionToTranslate;
                qaAItem.AnswerFinalCutPro = answerToTranslate;
                qaAItem.TranslatedFinalCutPro = true;
            }
            else if (numberCollection == 5)
            {

                var qaAItem = context1.QaALanguageSystem5FinalCutPro.FirstOrDefault(x => x.GUIDFinalCutPro == ID);
                qaAItem.QuestionFinalCutPro = questionToTranslate;
                qaAItem.AnswerFinalCutPro = answerToTranslate;
                qaAItem.TranslatedFinalCutPro = true;
            }
            context1.SaveChanges();
        }
    }
}
