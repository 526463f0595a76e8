/*
 * Lets the user fill up to five study-language slots and pick a menu language and a flashcard
 * language, then saves the slots to the first settings row and passes the other two choices to
 * App. OnAppearing sets labels from the current menu-language strings, builds the picker lists
 * through the two loader methods, and preselects each picker from stored IDs. Slot pickers treat
 * index plus one as a language ID, with 0 meaning an empty slot. SaveOptionsFinalCutPro reads the
 * pickers back, asks before changing slots that already have progress, clears the question tables
 * of changed slots, and restarts the main page. The nested RootModelFinalCutPro rebuilds the
 * slot-language list from the database whenever a slot selection changes.
 */
using FinalCutPro.DataContext;
using FinalCutPro.Entity;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FinalCutPro
{
   public partial class LanguagePageFinalCutPro : ContentPage
   {
      /// <summary>
      /// Holds whichever context was last obtained from App.GetContextFinalCutPro; it is reassigned
      /// before each use, so by the end of a save it may be a different context than the one that
      /// loaded the settings row.
      /// </summary>
      private AppDbContext _contextFinalCutPro;

      public LanguagePageFinalCutPro()
      {
         InitializeComponent();
      }

      protected override void OnAppearing()
      {
         Title = App.LanguageMenuApp123FinalCutPro.MenuLanguage123FinalCutPro;
         lblLanguageMenuFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.LabelMenuLanguage123FinalCutPro;
         lblLanguageFlashcardFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.MenuFlashcards123FinalCutPro + " - " + App.LanguageMenuApp123FinalCutPro.MenuLanguage123FinalCutPro;
         lblLanguage1FinalCutPro.Text = "1: " + App.LanguageMenuApp123FinalCutPro.MenuLanguage123FinalCutPro;
         lblLanguage2FinalCutPro.Text = "2: " + App.LanguageMenuApp123FinalCutPro.MenuLanguage123FinalCutPro;
         lblLanguage3FinalCutPro.Text = "3: " + App.LanguageMenuApp123FinalCutPro.MenuLanguage123FinalCutPro;
         lblLanguage4FinalCutPro.Text = "4: " + App.LanguageMenuApp123FinalCutPro.MenuLanguage123FinalCutPro;
         lblLanguage5FinalCutPro.Text = "5: " + App.LanguageMenuApp123FinalCutPro.MenuLanguage123FinalCutPro;
         btSaveOptionsFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.ButtonSave123FinalCutPro;
         // jobsList holds only the languages chosen in slots 1 to 5, in slot order; jobsInfo holds
         // every language. Each loader reads its own copy, so the two lists hold distinct objects
         // even for the same language.
         List<LanguageSelectApp123FinalCutPro> jobsList = GetSelectedLanguageFinalCutPro();
         List<LanguageSelectApp123FinalCutPro> jobsInfo = GetJobsInfoFinalCutPro();

         // The five slot lists share one list instance, so every slot picker offers the same
         // languages in the same order. The code below reads index plus one as a language ID,
         // which takes that list to hold IDs 1, 2, 3 and so on in order.
         BindingContext = new RootModelFinalCutPro
         {
            JobListFinalCutPro = jobsList,
            JobList1FinalCutPro = jobsInfo,
            JobList2FinalCutPro = jobsInfo,
            JobList3FinalCutPro = jobsInfo,
            JobList4FinalCutPro = jobsInfo,
            JobList5FinalCutPro = jobsInfo,
         };

         _contextFinalCutPro = App.GetContextFinalCutPro();
         // Loads the whole table and keeps its first row; the code that follows expects at least
         // one row, because settings is dereferenced without a null check.
         ListTableSystem123FinalCutPro settings = _contextFinalCutPro.ListTableSystem123FinalCutPro.ToList().Take(1).FirstOrDefault();

         pickerLanguage1FinalCutPro.Title = App.LanguageMenuApp123FinalCutPro.MenuLanguage123FinalCutPro;
         pickerLanguage2FinalCutPro.Title = App.LanguageMenuApp123FinalCutPro.MenuLanguage123FinalCutPro;
         pickerLanguage3FinalCutPro.Title = App.LanguageMenuApp123FinalCutPro.MenuLanguage123FinalCutPro;
         pickerLanguage4FinalCutPro.Title = App.LanguageMenuApp123FinalCutPro.MenuLanguage123FinalCutPro;
         pickerLanguage5FinalCutPro.Title = App.LanguageMenuApp123FinalCutPro.MenuLanguage123FinalCutPro;
         // Stored IDs become zero-based picker positions: ID 3 selects index 2. For slots 2 to 5
         // an ID of 0 marks an empty slot and gives -1, no selection; slot 1 has no such case, so
         // its ID is taken to be at least 1.
         pickerLanguage1FinalCutPro.SelectedIndex = settings.IDENGQaA1FinalCutPro - 1;
         pickerLanguage2FinalCutPro.SelectedIndex = settings.IDLanguageQaA2FinalCutPro != 0 ? settings.IDLanguageQaA2FinalCutPro - 1 : -1;
         pickerLanguage3FinalCutPro.SelectedIndex = settings.IDLanguageQaA3FinalCutPro != 0 ? settings.IDLanguageQaA3FinalCutPro - 1 : -1;
         pickerLanguage4FinalCutPro.SelectedIndex = settings.IDLanguageQaA4FinalCutPro != 0 ? settings.IDLanguageQaA4FinalCutPro - 1 : -1;
         pickerLanguage5FinalCutPro.SelectedIndex = settings.IDLanguageQaA5FinalCutPro != 0 ? settings.IDLanguageQaA5FinalCutPro - 1 : -1;
         // Pickers 1 and 2 are disabled when their blocked flag is set; slots 3 to 5 have no such
         // flag here and stay enabled.
         pickerLanguage1FinalCutPro.IsEnabled = settings.ID1BlockedFinalCutPro ? false : true;
         pickerLanguage2FinalCutPro.IsEnabled = settings.ID2BlockedFinalCutPro ? false : true;
         _contextFinalCutPro.SaveChanges();

         _contextFinalCutPro = App.GetContextFinalCutPro();
         // Take(1) before SingleOrDefault means a table with several rows yields the first row
         // instead of throwing; an empty table yields null, which the FindIndex lambdas below
         // would dereference.
         Management123FinalCutPro management123FinalCutPro = _contextFinalCutPro.Management123FinalCutPro.ToList().Take(1).SingleOrDefault();
         _contextFinalCutPro.SaveChanges();
         pickerFinalCutPro.Title = App.LanguageMenuApp123FinalCutPro.MenuLanguage123FinalCutPro + " - " + App.LanguageMenuApp123FinalCutPro.LabelMenuLanguage123FinalCutPro;
         pickerFlashcardFinalCutPro.Title = App.LanguageMenuApp123FinalCutPro.MenuLanguage123FinalCutPro + " - " + App.LanguageMenuApp123FinalCutPro.MenuFlashcards123FinalCutPro;
         // These positions are looked up in jobsList, not the full list, so the menu and flashcard
         // pickers index the slot languages only. FindIndex returns -1 when the stored language
         // fills no slot, leaving the picker unselected; if a language fills two slots, the first
         // occurrence wins.
         pickerFinalCutPro.SelectedIndex = jobsList.FindIndex(x => x.IDLanguage123FinalCutPro == management123FinalCutPro.IDSelectedLanguageMenu123FinalCutPro);
         pickerFlashcardFinalCutPro.SelectedIndex = jobsList.FindIndex(x => x.IDLanguage123FinalCutPro == management123FinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro);
      }

      /// <summary>
      /// Returns every language with its native name appended, so an English name "German" with
      /// native name "Deutsch" becomes "German [Deutsch]". AsNoTracking means these edited names
      /// are never written back by SaveChanges.
      /// </summary>
      private List<LanguageSelectApp123FinalCutPro> GetJobsInfoFinalCutPro()
      {
         AppDbContext contextFinalCutPro = App.GetContextFinalCutPro();
         var list = contextFinalCutPro.LanguageSelectApp123FinalCutPro.AsNoTracking().ToList();
         contextFinalCutPro.SaveChanges();
         // The projection changes each item in place; ToList forces it to run, and the discarded
         // result holds the same objects already in list.
         _ = list.Select(x =>
         {
            x.NameLanguageEngFinalCutPro = x.NameLanguageEngFinalCutPro + " [" + x.NameLanguageFinalCutPro + "]";
            return x;
         }).ToList();
         return list;
      }

      /// <summary>
      /// Builds the list of languages chosen in slots 1 to 5, keeping slot order and repeating a
      /// language that fills more than one slot. Example: slots holding IDs 3, 0, 5, 3, 0 give the
      /// languages with IDs 3, 5, 3; ID 0 matches nothing unless a language has ID 0.
      /// </summary>
      private List<LanguageSelectApp123FinalCutPro> GetSelectedLanguageFinalCutPro()
      {
         AppDbContext contextFinalCutPro = App.GetContextFinalCutPro();
         List<LanguageSelectApp123FinalCutPro> languageAll = contextFinalCutPro.LanguageSelectApp123FinalCutPro.AsNoTracking().AsParallel().ToList();
         // The result isn't assigned, but ToList still forces the lambda, so every name in
         // languageAll gets its suffix in place.
         languageAll.Select(x =>
         {
            x.NameLanguageEngFinalCutPro = x.NameLanguageEngFinalCutPro + " [" + x.NameLanguageFinalCutPro + "]";
            return x;
         }).ToList();

         List<LanguageSelectApp123FinalCutPro> languageSelect = new List<LanguageSelectApp123FinalCutPro>();
         contextFinalCutPro.SaveChanges();

         contextFinalCutPro = App.GetContextFinalCutPro();
         // The untracked first row, or null on an empty table; the Where lambdas below read it
         // without a null check.
         ListTableSystem123FinalCutPro settings = contextFinalCutPro.ListTableSystem123FinalCutPro.AsNoTracking().ToList().AsEnumerable().Take(1).ToList().SingleOrDefault(); contextFinalCutPro.SaveChanges();
         // Matching runs against languageAll, so a language that fills two slots is added as the
         // same object twice.
         languageSelect.AddRange(languageAll.Where(x => x.IDLanguage123FinalCutPro == settings.IDENGQaA1FinalCutPro).ToList());
         languageSelect.AddRange(languageAll.Where(x => x.IDLanguage123FinalCutPro == settings.IDLanguageQaA2FinalCutPro).ToList());
         languageSelect.AddRange(languageAll.Where(x => x.IDLanguage123FinalCutPro == settings.IDLanguageQaA3FinalCutPro).ToList());
         languageSelect.AddRange(languageAll.Where(x => x.IDLanguage123FinalCutPro == settings.IDLanguageQaA4FinalCutPro).ToList());
         languageSelect.AddRange(languageAll.Where(x => x.IDLanguage123FinalCutPro == settings.IDLanguageQaA5FinalCutPro).ToList());

         contextFinalCutPro = App.GetContextFinalCutPro();
         Management123FinalCutPro management123FinalCutPro = contextFinalCutPro.Management123FinalCutPro.AsNoTracking().ToList().AsEnumerable().Take(1).ToList().SingleOrDefault(); contextFinalCutPro.SaveChanges();
         // Sets the menu picker from the stored menu language; OnAppearing sets this picker again
         // once the new binding context is in place.
         pickerFinalCutPro.SelectedIndex = languageSelect.FindIndex(x => x.IDLanguage123FinalCutPro == management123FinalCutPro.IDSelectedLanguageMenu123FinalCutPro);
         // The names already carry their native suffix, added once per language above.
         return languageSelect;
      }

      /// <summary>
      /// Needs a selection in both the menu and the flashcard picker; otherwise it shows a warning
      /// and saves nothing. When both are set it compares the new slot IDs with the stored ones,
      /// asks if needed, writes the settings, clears changed slots' tables and reloads the main
      /// page.
      /// </summary>
      private async void SaveOptionsFinalCutPro(object sender, EventArgs args)
      {
         LanguageSelectApp123FinalCutPro itemFinalCutPro = (LanguageSelectApp123FinalCutPro)pickerFinalCutPro?.SelectedItem;
         LanguageSelectApp123FinalCutPro itemFlashcardFinalCutPro = (LanguageSelectApp123FinalCutPro)pickerFlashcardFinalCutPro?.SelectedItem;

         if (itemFinalCutPro != null && itemFlashcardFinalCutPro != null)
         {
            _contextFinalCutPro = App.GetContextFinalCutPro();
            // Loaded without AsNoTracking, so this context tracks the row and the edits below are
            // made on a tracked entity.
            ListTableSystem123FinalCutPro settings = _contextFinalCutPro.ListTableSystem123FinalCutPro.AsParallel().ToList().Take(1).SingleOrDefault();
            int previousLanguage2FinalCutPro = settings.IDLanguageQaA2FinalCutPro;
            int previousLanguage3FinalCutPro = settings.IDLanguageQaA3FinalCutPro;
            int previousLanguage4FinalCutPro = settings.IDLanguageQaA4FinalCutPro;
            int previousLanguage5FinalCutPro = settings.IDLanguageQaA5FinalCutPro;
            // Picker positions are converted the same way stored IDs were: index plus one, so no
            // selection (-1) becomes 0, the stored value for an empty slot. Example: a stored 0
            // and an unselected picker compare equal, so an untouched empty slot counts as
            // unchanged.
            int pickerSelectedLanguage2FinalCutPro = pickerLanguage2FinalCutPro.SelectedIndex + 1;
            int pickerSelectedLanguage3FinalCutPro = pickerLanguage3FinalCutPro.SelectedIndex + 1;
            int pickerSelectedLanguage4FinalCutPro = pickerLanguage4FinalCutPro.SelectedIndex + 1;
            int pickerSelectedLanguage5FinalCutPro = pickerLanguage5FinalCutPro.SelectedIndex + 1;
            bool continueFinalCutPro = true;

            // Only a slot whose language changed and whose status is 2 or more triggers the
            // question; if none does, continueFinalCutPro stays true and the save goes ahead
            // without asking.
            if ((previousLanguage2FinalCutPro != pickerSelectedLanguage2FinalCutPro && settings.ID2StatusFinalCutPro >= 2) ||
               (previousLanguage3FinalCutPro != pickerSelectedLanguage3FinalCutPro && settings.ID3StatusFinalCutPro >= 2) ||
               (previousLanguage4FinalCutPro != pickerSelectedLanguage4FinalCutPro && settings.ID4StatusFinalCutPro >= 2) ||
               (previousLanguage5FinalCutPro != pickerSelectedLanguage5FinalCutPro && settings.ID5StatusFinalCutPro >= 2))
            {
               // DisplayAlert with accept and cancel texts returns true for the accept button, so
               // answering No ends the method at the else below.
               continueFinalCutPro = await DisplayAlert(
                   App.LanguageMenuApp123FinalCutPro.LabelQuestion123FinalCutPro.Trim(),
                   App.LanguageMenuApp123FinalCutPro.MessageLanguage1a123FinalCutPro.Trim(),
                   App.LanguageMenuApp123FinalCutPro.MessageYes123FinalCutPro.Trim(),
                   App.LanguageMenuApp123FinalCutPro.MessageNo123FinalCutPro.Trim());
            }

            // The new IDs go into the tracked row before the answer is checked; on No the method
            // returns before its next SaveChanges call. Each ternary gives the same value as
            // SelectedIndex + 1, since -1 + 1 is 0.
            settings.IDENGQaA1FinalCutPro = pickerLanguage1FinalCutPro.SelectedIndex + 1;
            settings.IDLanguageQaA2FinalCutPro = pickerLanguage2FinalCutPro.SelectedIndex != -1 ? pickerLanguage2FinalCutPro.SelectedIndex + 1 : 0;
            settings.IDLanguageQaA3FinalCutPro = pickerLanguage3FinalCutPro.SelectedIndex != -1 ? pickerLanguage3FinalCutPro.SelectedIndex + 1 : 0;
            settings.IDLanguageQaA4FinalCutPro = pickerLanguage4FinalCutPro.SelectedIndex != -1 ? pickerLanguage4FinalCutPro.SelectedIndex + 1 : 0;
            settings.IDLanguageQaA5FinalCutPro = pickerLanguage5FinalCutPro.SelectedIndex != -1 ? pickerLanguage5FinalCutPro.SelectedIndex + 1 : 0;

            if (continueFinalCutPro)
            {
               // A slot now holding the flashcard language gets status 2 unless it is 3. This runs
               // before the reset checks, so a changed slot whose status was below 2 also passes
               // the >= 2 test if it now matches the flashcard language, and its table is cleared.
               // Example: slot 3 moves from ID 4 with status 1 to ID 2 while the flashcard
               // language is ID 2; its status becomes 2 and table 3 is reset.
               if (pickerLanguage2FinalCutPro.SelectedIndex + 1 == itemFlashcardFinalCutPro.IDLanguage123FinalCutPro && settings.ID2StatusFinalCutPro != 3) { settings.ID2StatusFinalCutPro = 2; }
               if (pickerLanguage3FinalCutPro.SelectedIndex + 1 == itemFlashcardFinalCutPro.IDLanguage123FinalCutPro && settings.ID3StatusFinalCutPro != 3) { settings.ID3StatusFinalCutPro = 2; }
               if (pickerLanguage4FinalCutPro.SelectedIndex + 1 == itemFlashcardFinalCutPro.IDLanguage123FinalCutPro && settings.ID4StatusFinalCutPro != 3) { settings.ID4StatusFinalCutPro = 2; }
               if (pickerLanguage5FinalCutPro.SelectedIndex + 1 == itemFlashcardFinalCutPro.IDLanguage123FinalCutPro && settings.ID5StatusFinalCutPro != 3) { settings.ID5StatusFinalCutPro = 2; }

               // Each changed slot with progress gets every stored question and answer in its own
               // table reset and stamped with the current time, and is queued again (status 2). Each
               // table uses a fresh context, and its tracked rows are saved straight after.
               if (previousLanguage2FinalCutPro != pickerSelectedLanguage2FinalCutPro && settings.ID2StatusFinalCutPro >= 2)
               {
                  settings.ID2StatusFinalCutPro = 2;
                  _contextFinalCutPro = App.GetContextFinalCutPro();
                  await _contextFinalCutPro.QaALanguageSystem2FinalCutPro.ForEachAsync(x =>
                  {
                     // DateTime.Now is read once per row, so rows in one table can carry slightly
                     // different times.
                     x.LastTime123FinalCutPro = DateTime.Now;
                     x.QuestionFinalCutPro = null; x.AnswerFinalCutPro = null; x.FirstUsedFinalCutPro = false; x.TranslatedFinalCutPro = false;
                  });
                  _contextFinalCutPro.SaveChanges();
               }
               if (previousLanguage3FinalCutPro != pickerSelectedLanguage3FinalCutPro && settings.ID3StatusFinalCutPro >= 2)
               {
                  settings.ID3StatusFinalCutPro = 2;
                  _contextFinalCutPro = App.GetContextFinalCutPro();
                  await _contextFinalCutPro.QaALanguageSystem3FinalCutPro.ForEachAsync(x =>
                  {
                     x.LastTime123FinalCutPro = DateTime.Now;
                     x.QuestionFinalCutPro = null; x.AnswerFinalCutPro = null; x.FirstUsedFinalCutPro = false; x.TranslatedFinalCutPro = false;
                  });
                  _contextFinalCutPro.SaveChanges();
               }
               if (previousLanguage4FinalCutPro != pickerSelectedLanguage4FinalCutPro && settings.ID4StatusFinalCutPro >= 2)
               {
                  settings.ID4StatusFinalCutPro = 2;
                  _contextFinalCutPro = App.GetContextFinalCutPro();
                  await _contextFinalCutPro.QaALanguageSystem4FinalCutPro.ForEachAsync(x =>
                  {
                     x.LastTime123FinalCutPro = DateTime.Now;
                     x.QuestionFinalCutPro = null; x.AnswerFinalCutPro = null; x.FirstUsedFinalCutPro = false; x.TranslatedFinalCutPro = false;
                  });
                  _contextFinalCutPro.SaveChanges();
               }
               if (previousLanguage5FinalCutPro != pickerSelectedLanguage5FinalCutPro && settings.ID5StatusFinalCutPro >= 2)
               {
                  settings.ID5StatusFinalCutPro = 2;
                  _contextFinalCutPro = App.GetContextFinalCutPro();
                  await _contextFinalCutPro.QaALanguageSystem5FinalCutPro.ForEachAsync(x =>
                  {
                     x.LastTime123FinalCutPro = DateTime.Now;
                     x.QuestionFinalCutPro = null; x.AnswerFinalCutPro = null; x.FirstUsedFinalCutPro = false; x.TranslatedFinalCutPro = false;
                  });

                  _contextFinalCutPro.SaveChanges();
               }

               // App receives the menu and flashcard language IDs from the picked items
               // themselves, not from picker positions.
               App.SetLanguageMenuFinalCutPro(itemFinalCutPro.IDLanguage123FinalCutPro);
               App.SetLanguageFlashcardFinalCutPro(itemFlashcardFinalCutPro.IDLanguage123FinalCutPro);
               // _contextFinalCutPro may now be the context from the last table reset rather than
               // the one that loaded settings. Update marks the whole row as modified on whichever
               // context it is, so SaveChanges writes every column of settings.
               _contextFinalCutPro.ListTableSystem123FinalCutPro.Update(settings);
               _contextFinalCutPro.SaveChanges();
               // MessagingCenter delivers to subscribers of "OneMessage" with App as sender, and
               // this happens before MainPage is replaced on the next line.
               MessagingCenter.Send<App, string>(Application.Current as App, "OneMessage", "str");
               Application.Current.MainPage = new MainPageFinalCutPro();
            }
            else return;
         }
         else
         {
            await DisplayAlert(App.LanguageMenuApp123FinalCutPro.LabelAlert123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageLanguage1b123FinalCutPro.Trim(), "OK");
         }
      }

      /// <summary>
      /// Returning true tells Xamarin.Forms the back press is handled, so the default back
      /// navigation doesn't run; instead a new main page replaces the current root page.
      /// </summary>
      protected override bool OnBackButtonPressed()
      {
         Application.Current.MainPage = new MainPageFinalCutPro();
         return true;
      }


      /// <summary>
      /// Binding model holding the full list for each slot picker, the chosen item per slot, and
      /// the derived list of slot languages. Only slot selections 1 to 5 trigger a rebuild; list
      /// setters other than JobListFinalCutPro raise no change notice.
      /// </summary>
      public class RootModelFinalCutPro : INotifyPropertyChanged
      {
         private List<LanguageSelectApp123FinalCutPro> jobListFinalCutPro;
         private LanguageSelectApp123FinalCutPro selectedJobFinalCutPro;
         private List<LanguageSelectApp123FinalCutPro> jobList1FinalCutPro;
         private LanguageSelectApp123FinalCutPro selectedJob1FinalCutPro;
         private List<LanguageSelectApp123FinalCutPro> jobList2FinalCutPro;
         private LanguageSelectApp123FinalCutPro selectedJob2FinalCutPro;
         private List<LanguageSelectApp123FinalCutPro> jobList3FinalCutPro;
         private LanguageSelectApp123FinalCutPro selectedJob3FinalCutPro;
         private List<LanguageSelectApp123FinalCutPro> jobList4FinalCutPro;
         private LanguageSelectApp123FinalCutPro selectedJob4FinalCutPro;
         private List<LanguageSelectApp123FinalCutPro> jobList5FinalCutPro;
         private LanguageSelectApp123FinalCutPro selectedJob5FinalCutPro;

         /// <summary>
         /// Raises its notice through OnPropertyChanged1, not OnPropertyChanged; the latter assigns
         /// this property, so calling it here would recurse without end.
         /// </summary>
         public List<LanguageSelectApp123FinalCutPro> JobListFinalCutPro
         {
            get => jobListFinalCutPro;
            set
            {
               if (jobListFinalCutPro != value)
               {
                  jobListFinalCutPro = value;
                  OnPropertyChanged1();
               }
            }
         }
         /// <summary>
         /// Stores the value but raises no notification, so nothing rebuilds when the menu
         /// selection changes.
         /// </summary>
         public LanguageSelectApp123FinalCutPro SelectedJobFinalCutPro
         {
            get => selectedJobFinalCutPro;
            set
            {
               if (selectedJobFinalCutPro != value)
               {
                  selectedJobFinalCutPro = value;
               }
            }
         }
         public List<LanguageSelectApp123FinalCutPro> JobList1FinalCutPro
         {
            get => jobList1FinalCutPro;
            set
            {
               if (jobList1FinalCutPro != value)
               {
                  jobList1FinalCutPro = value;
               }
            }
         }
         /// <summary>
         /// Each slot selection, when it changes, rebuilds JobListFinalCutPro from the database
         /// before announcing this property's change.
         /// </summary>
         public LanguageSelectApp123FinalCutPro SelectedJob1FinalCutPro
         {
            get => selectedJob1FinalCutPro;
            set
            {
               if (selectedJob1FinalCutPro != value)
               {
                  selectedJob1FinalCutPro = value;
                  OnPropertyChanged();
               }
            }
         }
         public List<LanguageSelectApp123FinalCutPro> JobList2FinalCutPro
         {
            get => jobList2FinalCutPro;
            set
            {
               if (jobList2FinalCutPro != value)
               {
                  jobList2FinalCutPro = value;
               }
            }
         }
         public LanguageSelectApp123FinalCutPro SelectedJob2FinalCutPro
         {
            get => selectedJob2FinalCutPro;
            set
            {
               if (selectedJob2FinalCutPro != value)
               {
                  selectedJob2FinalCutPro = value;
                  OnPropertyChanged();
               }
            }
         }
         public List<LanguageSelectApp123FinalCutPro> JobList3FinalCutPro
         {
            get => jobList3FinalCutPro;
            set
            {
               if (jobList3FinalCutPro != value)
               {
                  jobList3FinalCutPro = value;
               }
            }
         }
         public LanguageSelectApp123FinalCutPro SelectedJob3FinalCutPro
         {
            get => selectedJob3FinalCutPro;
            set
            {
               if (selectedJob3FinalCutPro != value)
               {
                  selectedJob3FinalCutPro = value;
                  OnPropertyChanged();
               }
            }
         }
         public List<LanguageSelectApp123FinalCutPro> JobList4FinalCutPro
         {
            get => jobList4FinalCutPro;
            set
            {
               if (jobList4FinalCutPro != value)
               {
                  jobList4FinalCutPro = value;
               }
            }
         }
         public LanguageSelectApp123FinalCutPro SelectedJob4FinalCutPro
         {
            get => selectedJob4FinalCutPro;
            set
            {
               if (selectedJob4FinalCutPro != value)
               {
                  selectedJob4FinalCutPro = value;
                  OnPropertyChanged();
               }
            }
         }
         public List<LanguageSelectApp123FinalCutPro> JobList5FinalCutPro
         {
            get => jobList5FinalCutPro;
            set
            {
               if (jobList5FinalCutPro != value)
               {
                  jobList5FinalCutPro = value;
               }
            }
         }
         public LanguageSelectApp123FinalCutPro SelectedJob5FinalCutPro
         {
            get => selectedJob5FinalCutPro;
            set
            {
               if (selectedJob5FinalCutPro != value)
               {
                  selectedJob5FinalCutPro = value;
                  OnPropertyChanged();
               }
            }
         }

         public event PropertyChangedEventHandler PropertyChanged;
         /// <summary>
         /// Reloads all languages as fresh untracked objects and picks, for slots 1 to 5 in order,
         /// the one whose ID equals that slot's selection; a null selection compares an int with
         /// null and matches nothing. Example: slot 1 at ID 1, slot 2 null and slot 3 at ID 3 give
         /// a two-item list. The result is always a new list, so the JobListFinalCutPro setter
         /// fires its own notice first, then this property's name follows.
         /// </summary>
         protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
         {
            AppDbContext contextFinalCutPro = App.GetContextFinalCutPro();
            List<LanguageSelectApp123FinalCutPro> list = contextFinalCutPro.LanguageSelectApp123FinalCutPro.AsNoTracking().ToList();
            contextFinalCutPro.SaveChanges();

            contextFinalCutPro = App.GetContextFinalCutPro();
            // The settings row is read and discarded; the slot choices come only from the selected
            // properties.
            _ = contextFinalCutPro.ListTableSystem123FinalCutPro.AsNoTracking().ToList().AsEnumerable().Take(1).ToList().SingleOrDefault(); contextFinalCutPro.SaveChanges();
            List<LanguageSelectApp123FinalCutPro> query = new List<LanguageSelectApp123FinalCutPro>();
            // Matching by ID against freshly loaded objects means the suffix added below lands on
            // plain names, whatever suffix the selected items themselves carry.
            LanguageSelectApp123FinalCutPro s1 = list.Where(x => x.IDLanguage123FinalCutPro == SelectedJob1FinalCutPro?.IDLanguage123FinalCutPro).ToList().AsEnumerable().Take(1).ToList().SingleOrDefault();
            LanguageSelectApp123FinalCutPro s2 = list.Where(x => x.IDLanguage123FinalCutPro == SelectedJob2FinalCutPro?.IDLanguage123FinalCutPro).ToList().AsEnumerable().Take(1).ToList().SingleOrDefault();
            LanguageSelectApp123FinalCutPro s3 = list.Where(x => x.IDLanguage123FinalCutPro == SelectedJob3FinalCutPro?.IDLanguage123FinalCutPro).ToList().AsEnumerable().Take(1).ToList().SingleOrDefault();
            LanguageSelectApp123FinalCutPro s4 = list.Where(x => x.IDLanguage123FinalCutPro == SelectedJob4FinalCutPro?.IDLanguage123FinalCutPro).ToList().AsEnumerable().Take(1).ToList().SingleOrDefault();
            LanguageSelectApp123FinalCutPro s5 = list.Where(x => x.IDLanguage123FinalCutPro == SelectedJob5FinalCutPro?.IDLanguage123FinalCutPro).ToList().AsEnumerable().Take(1).ToList().SingleOrDefault();

            // Duplicates stay in query: a language chosen in two slots appears twice in the
            // rebuilt list, as the same object.
            if (s1 != null) { query.Add(s1); }
            if (s2 != null) { query.Add(s2); }
            if (s3 != null) { query.Add(s3); }
            if (s4 != null) { query.Add(s4); }
            if (s5 != null) { query.Add(s5); }
            // A language chosen in several slots is one instance, so it gets its native name once.
            query.Distinct().ToList().ForEach(x => x.NameLanguageEngFinalCutPro = x.NameLanguageEngFinalCutPro + " [" + x.NameLanguageFinalCutPro + "]");
            JobListFinalCutPro = query;

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
         }

         /// <summary>
         /// A plain notification with no side effects; the JobListFinalCutPro setter uses it.
         /// </summary>
         protected virtual void OnPropertyChanged1([CallerMemberName] string propertyName = null)
         {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
         }
      }
   }
}
