/*
 * Seeds the app database from parsed XML collections and writes the first-run settings rows. A
 * caller builds it with the parsed language list and, for question work, the parsed question list.
 * Each method then copies every parsed record into a new entity and saves it through the context
 * from App.GetContextFinalCutPro, which it fetches again before each batch. firstRunFinalCutPro
 * adds settings row 1 and setQuestionAndAnswerFinalCutPro fills the category table and five
 * question tables. controlAddToDatabaseFinalCutPro then compares table row counts with the source
 * and, when they all agree, rewrites row 1 with its build flags set.
 */
using FinalCutPro.DataContext;
using FinalCutPro.Entity;
using FinalCutPro.XML;
using FinalCutPro.XML.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace FinalCutPro.Services
{
    public class LoadDataFinalCutPro
    {
        /// <summary>
        /// Every method reassigns this from App.GetContextFinalCutPro() before using it, so no
        /// method depends on another having set it first.
        /// </summary>
        private AppDbContext _contextFinalCutPro;
        /// <summary>
        /// Parsed language list read by setLanguagesFinalCutPro and firstRunFinalCutPro; both
        /// constructors set it.
        /// </summary>
        public LoadXMLFinalCutPro<LanguageSelectAppFinalCutPro> trLateFinalCutPro;
        /// <summary>
        /// Parsed question list that only the two-argument constructor sets.
        /// setQuestionAndAnswerFinalCutPro and controlAddToDatabaseFinalCutPro read it, so they
        /// need that constructor; with the other one the field stays null and they throw.
        /// </summary>
        LoadXMLFinalCutPro<QuestionAndAnswerFinalCutPro> qaALanguageEngSystemFinalCutPro;

        public LoadDataFinalCutPro(LoadXMLFinalCutPro<LanguageSelectAppFinalCutPro> trLateFinalCutPro,
            LoadXMLFinalCutPro<QuestionAndAnswerFinalCutPro> qaALanguageEngSystemFinalCutPro)
        {
            this.trLateFinalCutPro = trLateFinalCutPro;
            this.qaALanguageEngSystemFinalCutPro = qaALanguageEngSystemFinalCutPro;
        }



        /// <summary>
        /// Leaves the question list null, which is enough for setLanguagesFinalCutPro,
        /// setMenuLanguage and firstRunFinalCutPro.
        /// </summary>
        public LoadDataFinalCutPro(LoadXMLFinalCutPro<LanguageSelectAppFinalCutPro> trLateFinalCutPro)
        {
            this.trLateFinalCutPro = trLateFinalCutPro;
        }



        /// <summary>
        /// Copies the four language fields of each parsed record into a new row. SaveChanges runs
        /// once per record, so a failure part way through leaves the earlier rows stored. An empty
        /// list writes nothing.
        /// </summary>
        public void setLanguagesFinalCutPro()
        {
            foreach (var now in trLateFinalCutPro.collectionFinalCutPro)
            {
                // Fetched on every pass, so each row is added and saved through whatever context
                // that call returns.
                _contextFinalCutPro = App.GetContextFinalCutPro();
                LanguageSelectApp123FinalCutPro languageSelectApp123FinalCutPro = new LanguageSelectApp123FinalCutPro();

                languageSelectApp123FinalCutPro.IDLanguage123FinalCutPro = now.IDLanguage123FinalCutPro;
                languageSelectApp123FinalCutPro.CodeLanguage123FinalCutPro = now.CodeLanguage123FinalCutPro;
                languageSelectApp123FinalCutPro.NameLanguageEngFinalCutPro = now.NameLanguageEngFinalCutPro;
                languageSelectApp123FinalCutPro.NameLanguageFinalCutPro = now.NameLanguageFinalCutPro;
                _contextFinalCutPro.LanguageSelectApp123FinalCutPro.Add(languageSelectApp123FinalCutPro);
                _contextFinalCutPro.SaveChanges();

            }
        }


        /// <summary>
        /// Loads the menu text list itself from the named XML instead of from a constructor field,
        /// so it works after either constructor. Fields are copied one by one: a field present in
        /// both models but missing from this list stays at its default in the stored row.
        /// </summary>
        public void setMenuLanguage()
        {
            Console.WriteLine("---------------------------------------------------------------------------------------------------------------- ");
            LoadXMLFinalCutPro<LanguageMenuAppFinalCutPro> languageMenuAppFinalCutProx = new LoadXMLFinalCutPro<LanguageMenuAppFinalCutPro>("FinalCutPro.XML.File.MenuLanguage.xml");

            foreach (var now in languageMenuAppFinalCutProx.collectionFinalCutPro)
            {
                _contextFinalCutPro = App.GetContextFinalCutPro();
                LanguageMenuApp123FinalCutPro languageMenuApp123FinalCutPro = new LanguageMenuApp123FinalCutPro();

                languageMenuApp123FinalCutPro.IDLanguage123FinalCutPro = now.IDLanguage123FinalCutPro;
                languageMenuApp123FinalCutPro.MenuLearn123FinalCutPro = now.MenuLearn123FinalCutPro;
                languageMenuApp123FinalCutPro.MenuFlashcards123FinalCutPro = now.MenuFlashcards123FinalCutPro;
                languageMenuApp123FinalCutPro.MenuSearch123FinalCutPro = now.MenuSearch123FinalCutPro;
                languageMenuApp123FinalCutPro.MenuCategory1_123FinalCutPro = now.MenuCategory1_123FinalCutPro;
                languageMenuApp123FinalCutPro.MenuProgress123FinalCutPro = now.MenuProgress123FinalCutPro;
                languageMenuApp123FinalCutPro.MenuManagement123FinalCutPro = now.MenuManagement123FinalCutPro;
                languageMenuApp123FinalCutPro.MenuLanguage123FinalCutPro = now.MenuLanguage123FinalCutPro;
                languageMenuApp123FinalCutPro.MenuSettings123FinalCutPro = now.MenuSettings123FinalCutPro;
                languageMenuApp123FinalCutPro.ButtonAgain123FinalCutPro = now.ButtonAgain123FinalCutPro;
                languageMenuApp123FinalCutPro.ButtonEasy123FinalCutPro = now.ButtonEasy123FinalCutPro;
                languageMenuApp123FinalCutPro.ButtonHard123FinalCutPro = now.ButtonHard123FinalCutPro;
                languageMenuApp123FinalCutPro.ButtonObvious123FinalCutPro = now.ButtonObvious123FinalCutPro;
                languageMenuApp123FinalCutPro.ButtonLoad123FinalCutPro = now.ButtonLoad123FinalCutPro;
                languageMenuApp123FinalCutPro.ButtonSave123FinalCutPro = now.ButtonSave123FinalCutPro;
                languageMenuApp123FinalCutPro.ButtonPrev123FinalCutPro = now.ButtonPrev123FinalCutPro;
                languageMenuApp123FinalCutPro.ButtonNext123FinalCutPro = now.ButtonNext123FinalCutPro;
                languageMenuApp123FinalCutPro.ButtonBegin123FinalCutPro = now.ButtonBegin123FinalCutPro;
                languageMenuApp123FinalCutPro.ButtonAdvanced123FinalCutPro = now.ButtonAdvanced123FinalCutPro;
                languageMenuApp123FinalCutPro.ButtonSearch123FinalCutPro = now.ButtonSearch123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelFontSize123FinalCutPro = now.LabelFontSize123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelFontStyle123FinalCutPro = now.LabelFontStyle123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelChooseTheme123FinalCutPro = now.LabelChooseTheme123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelResetCategory123FinalCutPro = now.LabelResetCategory123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelMenuLanguage123FinalCutPro = now.LabelMenuLanguage123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelQaALanguage123FinalCutPro = now.LabelQaALanguage123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelQuestion123FinalCutPro = now.LabelQuestion123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelAnswer123FinalCutPro = now.LabelAnswer123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelDownload123FinalCutPro = now.LabelDownload123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelUpload123FinalCutPro = now.LabelUpload123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelQuantity123FinalCutPro = now.LabelQuantity123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelBack123FinalCutPro = now.LabelBack123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelDelete123FinalCutPro = now.LabelDelete123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelAdd123FinalCutPro = now.LabelAdd123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelImport123FinalCutPro = now.LabelImport123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelExport123FinalCutPro = now.LabelExport123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelFile123FinalCutPro = now.LabelFile123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelMenu123FinalCutPro = now.LabelMenu123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelEdit123FinalCutPro = now.LabelEdit123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelMinutes123FinalCutPro = now.LabelMinutes123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelHours123FinalCutPro = now.LabelHours123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelDays123FinalCutPro = now.LabelDays123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelShowAnswer123FinalCutPro = now.LabelShowAnswer123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelSelected123FinalCutPro = now.LabelSelected123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelRemainingamount123FinalCutPro = now.LabelRemainingamount123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelType123FinalCutPro = now.LabelType123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelAlert123FinalCutPro = now.LabelAlert123FinalCutPro;
                languageMenuApp123FinalCutPro.MenuHomePage123FinalCutPro = now.MenuHomePage123FinalCutPro;
                languageMenuApp123FinalCutPro.MenuInformation123FinalCutPro = now.MenuInformation123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelChooseBetween123FinalCutPro = now.LabelChooseBetween123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelSearchQuestion123FinalCutPro = now.LabelSearchQuestion123FinalCutPro;
                languageMenuApp123FinalCutPro.LabelSearchResult123FinalCutPro = now.LabelSearchResult123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageYes123FinalCutPro = now.MessageYes123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageNo123FinalCutPro = now.MessageNo123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageLearn11a123FinalCutPro = now.MessageLearn11a123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageLearn11b123FinalCutPro = now.MessageLearn11b123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageLearn12a123FinalCutPro = now.MessageLearn12a123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageLearn12b123FinalCutPro = now.MessageLearn12b123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageLearn12c123FinalCutPro = now.MessageLearn12c123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageFlashcard21a123FinalCutPro = now.MessageFlashcard21a123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageManagement1a123FinalCutPro = now.MessageManagement1a123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageManagement1b123FinalCutPro = now.MessageManagement1b123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageLanguage1a123FinalCutPro = now.MessageLanguage1a123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageSettings1a123FinalCutPro = now.MessageSettings1a123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageHomePage1a123FinalCutPro = now.MessageHomePage1a123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageHomePage1b123FinalCutPro = now.MessageHomePage1b123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageHomePage1c123FinalCutPro = now.MessageHomePage1c123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageHomePage1d123FinalCutPro = now.MessageHomePage1d123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageHomePage1e123FinalCutPro = now.MessageHomePage1e123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageHomePage1f123FinalCutPro = now.MessageHomePage1f123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageLanguage1b123FinalCutPro = now.MessageLanguage1b123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageMyCollection123FinalCutPro = now.MessageMyCollection123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageExportAlert123FinalCutPro = now.MessageExportAlert123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageExportAlertFile123FinalCutPro = now.MessageExportAlertFile123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageImport123FinalCutPro = now.MessageImport123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageFileName123FinalCutPro = now.MessageFileName123FinalCutPro;
                languageMenuApp123FinalCutPro.MessageFileError123FinalCutPro = now.MessageFileError123FinalCutPro;



                // Saved per record, as in setLanguagesFinalCutPro, so rows written before a
                // failure remain.
                _contextFinalCutPro.LanguageMenuApp123FinalCutPro.Add(languageMenuApp123FinalCutPro);
                _contextFinalCutPro.SaveChanges();

            }


        }



        /// <summary>
        /// Builds the category table and five parallel question tables from the same parsed list.
        /// Each question table gets one row per source record, with GUIDs 1..n in source order, so
        /// row k in every table describes the k-th record. Only the first table receives question
        /// and answer text and true flags; the other four get null text and false flags.
        /// </summary>
        public void setQuestionAndAnswerFinalCutPro()
        {
            // The set drops repeated category names, so each name produces exactly one category
            // row. Example: records with categories A, B, A give the set {A, B}, and with that
            // enumeration order the rows A=1 and B=2.
            HashSet<string> hSet = new HashSet<string>();

            foreach (var now in qaALanguageEngSystemFinalCutPro.collectionFinalCutPro)
            {
                hSet.Add(now.CategoryFinalCutPro);
            }

            // Because this counter is a short, ids are only valid up to 32767 distinct categories.
            // Past that, the default unchecked increment wraps to negative values.
            short indexStepAddCategory = 0;

            // The context is taken once for the whole category batch, and again before each
            // question table.
            _contextFinalCutPro = App.GetContextFinalCutPro();
            foreach (var now in hSet)
            {
                ListCategorySystemFinalCutPro listCategorySystemFinalCutPro = new ListCategorySystemFinalCutPro();

                // Pre-increment makes the first category id 1, not 0.
                listCategorySystemFinalCutPro.IDFinalCutPro = ++indexStepAddCategory;
                listCategorySystemFinalCutPro.NameFinalCutPro = now;

                _contextFinalCutPro.ListCategorySystemFinalCutPro.Add(listCategorySystemFinalCutPro);
            }

            // One SaveChanges for all category rows, not one per row as in the language methods.
            _contextFinalCutPro.SaveChanges();

            //INSERT QAA ENG

            int id = 0;

            _contextFinalCutPro = App.GetContextFinalCutPro();
            // id is reset to 0 before each table, so GUIDs in all five tables run over the same
            // source order. With three records, each table gets GUIDs 1, 2 and 3, and GUID 2 is
            // always the second record.
            foreach (var now in qaALanguageEngSystemFinalCutPro.collectionFinalCutPro)
            {
                QaALanguageEngSystemFinalCutPro qaALanguageEngSystemFinalCutProa = new QaALanguageEngSystemFinalCutPro();

                qaALanguageEngSystemFinalCutProa.GUIDFinalCutPro = ++id;
                qaALanguageEngSystemFinalCutProa.CategoryFinalCutPro = now.CategoryFinalCutPro;
                qaALanguageEngSystemFinalCutProa.QuestionFinalCutPro = now.QuestionFinalCutPro;
                qaALanguageEngSystemFinalCutProa.AnswerFinalCutPro = now.AnswerFinalCutPro;
                // The four answer counters start at 0 and LastTime at the moment the row is built.
                // DateTime.Now is read once per row, so rows in one batch can differ slightly.
                qaALanguageEngSystemFinalCutProa.AgainSystem123FinalCutPro = 0;
                qaALanguageEngSystemFinalCutProa.HardSystem123FinalCutPro = 0;
                qaALanguageEngSystemFinalCutProa.EasySystem123FinalCutPro = 0;
                qaALanguageEngSystemFinalCutProa.ObviousSystem123FinalCutPro = 0;
                qaALanguageEngSystemFinalCutProa.LastTime123FinalCutPro = DateTime.Now;
                // Both flags are true only in this first table; tables 2 to 5 set them false.
                qaALanguageEngSystemFinalCutProa.TranslatedFinalCutPro = true;
                qaALanguageEngSystemFinalCutProa.FirstUsedFinalCutPro = true;
                _contextFinalCutPro.QaALanguageEngSystemFinalCutPro.Add(qaALanguageEngSystemFinalCutProa);
            }
            // The whole first question table is saved in one call after all its rows are added.
            _contextFinalCutPro.SaveChanges();
            //INSERT QAA ENG




            //INSERT QAA ANO 1

            id = 0;

            _contextFinalCutPro = App.GetContextFinalCutPro();
            foreach (var now in qaALanguageEngSystemFinalCutPro.collectionFinalCutPro)
            {
                QaALanguageSystem2FinalCutPro qaALanguageSystem2FinalCutPro = new QaALanguageSystem2FinalCutPro();

                qaALanguageSystem2FinalCutPro.GUIDFinalCutPro = ++id;
                qaALanguageSystem2FinalCutPro.CategoryFinalCutPro = now.CategoryFinalCutPro;
                // Question and answer text stay null, so only the category and the shared GUID tie
                // this row to its source record.
                qaALanguageSystem2FinalCutPro.QuestionFinalCutPro = null;
                qaALanguageSystem2FinalCutPro.AnswerFinalCutPro = null;
                qaALanguageSystem2FinalCutPro.AgainSystem123FinalCutPro = 0;
                qaALanguageSystem2FinalCutPro.HardSystem123FinalCutPro = 0;
                qaALanguageSystem2FinalCutPro.EasySystem123FinalCutPro = 0;
                qaALanguageSystem2FinalCutPro.ObviousSystem123FinalCutPro = 0;
                qaALanguageSystem2FinalCutPro.LastTime123FinalCutPro = DateTime.Now;
                // False here and in tables 3 to 5, against true in the first table.
                qaALanguageSystem2FinalCutPro.TranslatedFinalCutPro = false;
                qaALanguageSystem2FinalCutPro.FirstUsedFinalCutPro = false;
                _contextFinalCutPro.QaALanguageSystem2FinalCutPro.Add(qaALanguageSystem2FinalCutPro);

            }
            _contextFinalCutPro.SaveChanges();
            //INSERT QAA ANO 1



            //INSERT QAA ANO 2

            id = 0;

            _contextFinalCutPro = App.GetContextFinalCutPro();
            foreach (var now in qaALanguageEngSystemFinalCutPro.collectionFinalCutPro)
            {
                // Same shape as the second table: same GUID and category, null text, zero counters
                // and false flags.
                QaALanguageSystem3FinalCutPro qaALanguageSystem3FinalCutPro = new QaALanguageSystem3FinalCutPro();

                qaALanguageSystem3FinalCutPro.GUIDFinalCutPro = ++id;
                qaALanguageSystem3FinalCutPro.CategoryFinalCutPro = now.CategoryFinalCutPro;
                qaALanguageSystem3FinalCutPro.QuestionFinalCutPro = null;
                qaALanguageSystem3FinalCutPro.AnswerFinalCutPro = null;
                qaALanguageSystem3FinalCutPro.AgainSystem123FinalCutPro = 0;
                qaALanguageSystem3FinalCutPro.HardSystem123FinalCutPro = 0;
                qaALanguageSystem3FinalCutPro.EasySystem123FinalCutPro = 0;
                qaALanguageSystem3FinalCutPro.ObviousSystem123FinalCutPro = 0;
                qaALanguageSystem3FinalCutPro.LastTime123FinalCutPro = DateTime.Now;
                qaALanguageSystem3FinalCutPro.TranslatedFinalCutPro = false;
                qaALanguageSystem3FinalCutPro.FirstUsedFinalCutPro = false;
                _contextFinalCutPro.QaALanguageSystem3FinalCutPro.Add(qaALanguageSystem3FinalCutPro);

            }
            // Each table batch has its own save. If a later batch fails, the earlier tables stay
            // filled, and the count check in controlAddToDatabaseFinalCutPro reports the mismatch.
            _contextFinalCutPro.SaveChanges();
            //INSERT QAA ANO 2



            //INSERT QAA ANO 3

            id = 0;

            _contextFinalCutPro = App.GetContextFinalCutPro();
            foreach ( var now in qaALanguageEngSystemFinalCutPro.collectionFinalCutPro)
            {
                // Fourth copy of the same empty-slot layout, again with GUIDs starting at 1.
                QaALanguageSystem4FinalCutPro qaALanguageSystem4FinalCutPro = new QaALanguageSystem4FinalCutPro();

                qaALanguageSystem4FinalCutPro.GUIDFinalCutPro = ++id;
                qaALanguageSystem4FinalCutPro.CategoryFinalCutPro = now.CategoryFinalCutPro;
                qaALanguageSystem4FinalCutPro.QuestionFinalCutPro = null;
                qaALanguageSystem4FinalCutPro.AnswerFinalCutPro = null;
                qaALanguageSystem4FinalCutPro.AgainSystem123FinalCutPro = 0;
                qaALanguageSystem4FinalCutPro.HardSystem123FinalCutPro = 0;
                qaALanguageSystem4FinalCutPro.EasySystem123FinalCutPro = 0;
                qaALanguageSystem4FinalCutPro.ObviousSystem123FinalCutPro = 0;
                qaALanguageSystem4FinalCutPro.LastTime123FinalCutPro = DateTime.Now;
                qaALanguageSystem4FinalCutPro.TranslatedFinalCutPro = false;
                qaALanguageSystem4FinalCutPro.FirstUsedFinalCutPro = false;
                _contextFinalCutPro.QaALanguageSystem4FinalCutPro.Add(qaALanguageSystem4FinalCutPro);
            }
            _contextFinalCutPro.SaveChanges();
            //INSERT QAA ANO 3


            //INSERT QAA ANO 4

            id = 0;

            _contextFinalCutPro = App.GetContextFinalCutPro();
            foreach ( var now in qaALanguageEngSystemFinalCutPro.collectionFinalCutPro)
            {
                // Fifth and last parallel table, built exactly like the second.
                QaALanguageSystem5FinalCutPro qaALanguageSystem5FinalCutPro = new QaALanguageSystem5FinalCutPro();

                qaALanguageSystem5FinalCutPro.GUIDFinalCutPro = ++id;
                qaALanguageSystem5FinalCutPro.CategoryFinalCutPro = now.CategoryFinalCutPro;
                qaALanguageSystem5FinalCutPro.QuestionFinalCutPro = null;
                qaALanguageSystem5FinalCutPro.AnswerFinalCutPro = null;
                qaALanguageSystem5FinalCutPro.AgainSystem123FinalCutPro = 0;
                qaALanguageSystem5FinalCutPro.HardSystem123FinalCutPro = 0;
                qaALanguageSystem5FinalCutPro.EasySystem123FinalCutPro = 0;
                qaALanguageSystem5FinalCutPro.ObviousSystem123FinalCutPro = 0;
                qaALanguageSystem5FinalCutPro.LastTime123FinalCutPro = DateTime.Now;
                qaALanguageSystem5FinalCutPro.TranslatedFinalCutPro = false;
                qaALanguageSystem5FinalCutPro.FirstUsedFinalCutPro = false;
                _contextFinalCutPro.QaALanguageSystem5FinalCutPro.Add(qaALanguageSystem5FinalCutPro);

            }
            _contextFinalCutPro.SaveChanges();
            //INSERT QAA ANO 4

        }


        /// <summary>
        /// Checks that seeding finished: the parsed question count must equal the row count of each
        /// of the five question tables. Only then is settings row 1 rewritten with the flashcard
        /// and first-build flags set to true. Otherwise nothing is stored and only a console line
        /// is written.
        /// </summary>
        public void controlAddToDatabaseFinalCutPro()
        {
            // This first instance is never saved; the matching branch builds a fresh one before
            // the update.
            Management123FinalCutPro management123FinalCutPro = new Management123FinalCutPro();

            _contextFinalCutPro = App.GetContextFinalCutPro();

            int totalQuestionsAndAnswers = 0;

            // Example: 120 parsed records against tables holding 120, 120, 120, 120 and 119 rows
            // fails the check, so row 1 keeps its first-run values.
            totalQuestionsAndAnswers = qaALanguageEngSystemFinalCutPro.collectionFinalCutPro.Count();
            int totalQaAOne = _contextFinalCutPro.QaALanguageEngSystemFinalCutPro.Count();
            int totalQaATow = _contextFinalCutPro.QaALanguageSystem2FinalCutPro.Count();
            int totalQaAThree = _contextFinalCutPro.QaALanguageSystem3FinalCutPro.Count();
            int totalQaAFour = _contextFinalCutPro.QaALanguageSystem4FinalCutPro.Count();
            int totalQaAFive = _contextFinalCutPro.QaALanguageSystem5FinalCutPro.Count();

            _contextFinalCutPro.SaveChanges();



            if (totalQuestionsAndAnswers == totalQaAOne
                && totalQuestionsAndAnswers == totalQaATow
                && totalQuestionsAndAnswers == totalQaAThree
                && totalQuestionsAndAnswers == totalQaAFour
                && totalQuestionsAndAnswers == totalQaAFive
                )
            {

                LoadXMLFinalCutPro<LanguageSelectAppFinalCutPro> trLate;

                // Reads the language list again from the named XML instead of using
                // trLateFinalCutPro.
                trLate = new LoadXMLFinalCutPro<LanguageSelectAppFinalCutPro>("FinalCutPro.XML.File.TrLate.xml");

                // First throws InvalidOperationException when no entry's code equals the current
                // UI culture's two-letter language name. firstRunFinalCutPro makes the same
                // lookup.
                short idLang = trLate.collectionFinalCutPro.First(x => x.CodeLanguage123FinalCutPro == CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).IDLanguage123FinalCutPro;

                management123FinalCutPro = new Management123FinalCutPro();
                management123FinalCutPro.ID123FinalCutPro = 1;

                // True here and false in firstRunFinalCutPro, like FirstBuild123FinalCutPro. These
                // two flags are the only values that differ from the first-run row.
                management123FinalCutPro.UserFlashcard123FinalCutPro = true;
                management123FinalCutPro.IDSelectedLanguageMenu123FinalCutPro = idLang;
                // The flashcard language is set back to id 1 in this method as well as at first
                // run.
                management123FinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro = 1;
                management123FinalCutPro.FirstBuild123FinalCutPro = true;

                // These are the same interval and banner defaults as in firstRunFinalCutPro, so
                // change both together.
                management123FinalCutPro.ButtonAgain123FinalCutPro = 20;
                management123FinalCutPro.ButtonGood123FinalCutPro = 7;
                management123FinalCutPro.ButtonHard123FinalCutPro = 2;
                management123FinalCutPro.ButtonObvious123FinalCutPro = 30;
                management123FinalCutPro.BannerTimer = 1;



                _contextFinalCutPro = App.GetContextFinalCutPro();

                // Update on a new object marks every column modified. Row 1 must already exist,
                // and firstRunFinalCutPro adds it. Any field not set above is written back as its
                // default.
                _contextFinalCutPro.Management123FinalCutPro.Update(management123FinalCutPro);
                _contextFinalCutPro.SaveChanges();




                // Console markers are the only sign of which branch ran; the method returns
                // nothing.
                Console.WriteLine("+++++++++++++++++++RALLERO++++++++++++++++");
            }
            else
            {
                Console.WriteLine("-------------------RALLERO----------------");
            }
        }

        /// <summary>
        /// Writes three initial rows: the settings row with id 1, a layout row with font size 14,
        /// and the language-slot row with id 1. Each row has its own save, so if a later save fails
        /// the earlier rows stay. Calling the method again tries to add id 1 a second time.
        /// </summary>
        public void firstRunFinalCutPro()
        {

            // Menu language id from the current UI culture, looked up in trLateFinalCutPro; no
            // match throws.
            short idLang = trLateFinalCutPro.collectionFinalCutPro.First(x => x.CodeLanguage123FinalCutPro == CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).IDLanguage123FinalCutPro;

            Management123FinalCutPro management123FinalCutPro = new Management123FinalCutPro();

            management123FinalCutPro.ID123FinalCutPro = 1;

            management123FinalCutPro.UserFlashcard123FinalCutPro = false;
            management123FinalCutPro.IDSelectedLanguageFlashcard123FinalCutPro = 1;
            management123FinalCutPro.IDSelectedLanguageMenu123FinalCutPro = idLang;
            management123FinalCutPro.FirstBuild123FinalCutPro = false;

            management123FinalCutPro.ButtonAgain123FinalCutPro = 20;
            management123FinalCutPro.ButtonGood123FinalCutPro = 7;
            management123FinalCutPro.ButtonHard123FinalCutPro = 2;
            management123FinalCutPro.ButtonObvious123FinalCutPro = 30;
            management123FinalCutPro.BannerTimer = 1;

            _contextFinalCutPro = App.GetContextFinalCutPro();
            // Add inserts row 1, which controlAddToDatabaseFinalCutPro later overwrites.
            _contextFinalCutPro.Management123FinalCutPro.Add(management123FinalCutPro);
            _contextFinalCutPro.SaveChanges();

            SettingsLayout123FinalCutPro settingsLayout123FinalCutPro = new SettingsLayout123FinalCutPro();

            // Only the font size is set; the other layout fields keep their defaults, and no id is
            // assigned here.
            settingsLayout123FinalCutPro.FontSize123FinalCutPro = 14;

            _contextFinalCutPro = App.GetContextFinalCutPro();
            _contextFinalCutPro.SettingsLayout123FinalCutPro.Add(settingsLayout123FinalCutPro);
            _contextFinalCutPro.SaveChanges();

            ListTableSystem123FinalCutPro listTableSystem123FinalCutPro = new ListTableSystem123FinalCutPro();
            listTableSystem123FinalCutPro.ID123FinalCutPro = 1;
            // Slot 1 always points at question set 1, with status 3, and is blocked.
            listTableSystem123FinalCutPro.IDENGQaA1FinalCutPro = 1;
            listTableSystem123FinalCutPro.ID1StatusFinalCutPro = 3;      //ENG
            listTableSystem123FinalCutPro.ID1BlockedFinalCutPro = true;  //TRUE  -  ENG   NATIF
            // Slot 2 depends on the UI language id. With idLang 1, the same id slot 1 uses, slot 2
            // stays empty: language 0, status 0, not blocked. With idLang 4 it becomes language 4,
            // status 2, blocked.
            listTableSystem123FinalCutPro.IDLanguageQaA2FinalCutPro = (idLang == 1) ? (short)0 : idLang;    //DEFAULT  NATIF
            listTableSystem123FinalCutPro.ID2StatusFinalCutPro = (short)((idLang == 1) ? 0 : 2);                  //SET 2 IF NATIF SET 0 IF ENG
            // The nested conditional reduces to idLang != 1.
            listTableSystem123FinalCutPro.ID2BlockedFinalCutPro = ((idLang == 1) ? 0 : 1) == 0 ? false : true;
            listTableSystem123FinalCutPro.IDLanguageQaA3FinalCutPro = 0;  //EMPTY
            listTableSystem123FinalCutPro.ID3StatusFinalCutPro = 0;    //EMPTY
            listTableSystem123FinalCutPro.ID3BlockedFinalCutPro = false;  //EMPTY
            listTableSystem123FinalCutPro.IDLanguageQaA4FinalCutPro = 0;  //EMPTY
            listTableSystem123FinalCutPro.ID4StatusFinalCutPro = 0;    //EMPTY
            listTableSystem123FinalCutPro.ID4BlockedFinalCutPro = false;  //EMPTY
            listTableSystem123FinalCutPro.IDLanguageQaA5FinalCutPro = 0;  //EMPTY
            listTableSystem123FinalCutPro.ID5StatusFinalCutPro = 0;    //EMPTY
            listTableSystem123FinalCutPro.ID5BlockedFinalCutPro = false;  //EMPTY
            _contextFinalCutPro = App.GetContextFinalCutPro();
            _contextFinalCutPro.ListTableSystem123FinalCutPro.Add(listTableSystem123FinalCutPro);
            _contextFinalCutPro.SaveChanges();


            // Console marker only; the method reports nothing to its caller.
            Console.WriteLine("CREATE123");


        }


    }


}
