/*
 * Maps one set of interface texts per language: every property except the key is a string holding
 * a caption, label or message for the app. The key shares its name and Int16 type with the
 * language list entity, but no relationship is declared, so a text row is paired with a language
 * by matching key values in code. Each property is its own column, so adding or renaming one
 * changes the table shape that an existing database file must match.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace FinalCutPro.Entity
{
    public class LanguageMenuApp123FinalCutPro
    {
        /// <summary>
        /// DefaultValue(1) does not set the value; a new instance starts at 0, and as an integer
        /// key EF Core by convention generates a value on insert when it is left at 0.
        /// </summary>
        [Key]
        [DefaultValue(1)]
        public Int16 IDLanguage123FinalCutPro { get; set; }
        /// <summary>
        /// Menu captions; the home page and information menu captions are declared further down
        /// rather than in this group.
        /// </summary>
        public string MenuLearn123FinalCutPro { get; set; }
        public string MenuFlashcards123FinalCutPro { get; set; }
        public string MenuSearch123FinalCutPro { get; set; }
        public string MenuCategory1_123FinalCutPro { get; set; }
        public string MenuProgress123FinalCutPro { get; set; }
        public string MenuManagement123FinalCutPro { get; set; }
        public string MenuLanguage123FinalCutPro { get; set; }
        public string MenuSettings123FinalCutPro { get; set; }
        /// <summary>
        /// Button captions for four answer choices and for the other named actions such as load,
        /// save, paging and search.
        /// </summary>
        public string ButtonAgain123FinalCutPro { get; set; }
        public string ButtonEasy123FinalCutPro { get; set; }
        public string ButtonHard123FinalCutPro { get; set; }
        public string ButtonObvious123FinalCutPro { get; set; }
        public string ButtonLoad123FinalCutPro { get; set; }
        public string ButtonSave123FinalCutPro { get; set; }
        public string ButtonPrev123FinalCutPro { get; set; }
        public string ButtonNext123FinalCutPro { get; set; }
        public string ButtonBegin123FinalCutPro { get; set; }
        public string ButtonAdvanced123FinalCutPro { get; set; }
        public string ButtonSearch123FinalCutPro { get; set; }
        /// <summary>
        /// Label captions; each is read by property name, so their order here has no effect on use.
        /// </summary>
        public string LabelFontSize123FinalCutPro { get; set; }
        public string LabelFontStyle123FinalCutPro { get; set; }
        public string LabelChooseTheme123FinalCutPro { get; set; }
        public string LabelResetCategory123FinalCutPro { get; set; }
        public string LabelMenuLanguage123FinalCutPro { get; set; }
        public string LabelQaALanguage123FinalCutPro { get; set; }
        public string LabelQuestion123FinalCutPro { get; set; }
        public string LabelAnswer123FinalCutPro { get; set; }
        public string LabelDownload123FinalCutPro { get; set; }
        public string LabelUpload123FinalCutPro { get; set; }
        public string LabelQuantity123FinalCutPro { get; set; }
        public string LabelBack123FinalCutPro { get; set; }
        public string LabelDelete123FinalCutPro { get; set; }
        public string LabelAdd123FinalCutPro { get; set; }
        public string LabelImport123FinalCutPro { get; set; }
        public string LabelExport123FinalCutPro { get; set; }
        public string LabelFile123FinalCutPro { get; set; }
        public string LabelMenu123FinalCutPro { get; set; }
        public string LabelEdit123FinalCutPro { get; set; }

        /// <summary>
        /// Words for minutes, hours and days are stored as separate translatable columns rather
        /// than built from a single pattern.
        /// </summary>
        public string LabelMinutes123FinalCutPro { get; set; }
        public string LabelHours123FinalCutPro { get; set; }

        public string LabelDays123FinalCutPro { get; set; }

        public string LabelShowAnswer123FinalCutPro { get; set; }

        public string LabelSelected123FinalCutPro { get; set; }

        public string LabelRemainingamount123FinalCutPro { get; set; }

        public string LabelType123FinalCutPro { get; set; }

        public string LabelAlert123FinalCutPro { get; set; }

        public string MenuHomePage123FinalCutPro { get; set; }

        public string MenuInformation123FinalCutPro { get; set; }

        public string LabelChooseBetween123FinalCutPro { get; set; }

        public string LabelSearchQuestion123FinalCutPro { get; set; }

        public string LabelSearchResult123FinalCutPro { get; set; }

        /// <summary>
        /// Yes and No texts, stored per language like every other text in this entity.
        /// </summary>
        public string MessageYes123FinalCutPro { get; set; }
        public string MessageNo123FinalCutPro { get; set; }

        /// <summary>
        /// Messages that share a number and differ by the suffix a, b or c are separate columns, so
        /// each piece is stored and translated on its own and only combined by code that reads
        /// them.
        /// </summary>
        public string MessageLearn11a123FinalCutPro { get; set; }
        public string MessageLearn11b123FinalCutPro { get; set; }


        public string MessageLearn12a123FinalCutPro { get; set; }
        public string MessageLearn12b123FinalCutPro { get; set; }
        public string MessageLearn12c123FinalCutPro { get; set; }


        public string MessageFlashcard21a123FinalCutPro { get; set; }


        public string MessageManagement1a123FinalCutPro { get; set; }
        public string MessageManagement1b123FinalCutPro { get; set; }

        public string MessageLanguage1a123FinalCutPro { get; set; }

        public string MessageSettings1a123FinalCutPro { get; set; }

        public string MessageHomePage1a123FinalCutPro { get; set; }
        public string MessageHomePage1b123FinalCutPro { get; set; }
        public string MessageHomePage1c123FinalCutPro { get; set; }
        public string MessageHomePage1d123FinalCutPro { get; set; }
        public string MessageHomePage1e123FinalCutPro { get; set; }
        public string MessageHomePage1f123FinalCutPro { get; set; }

        public string MessageLanguage1b123FinalCutPro { get; set; }


        /// <summary>
        /// Texts for the collection message and for import and export alerts, file names and file
        /// errors.
        /// </summary>
        public string MessageMyCollection123FinalCutPro { get; set; }
        public string MessageExportAlert123FinalCutPro { get; set; }
        public string MessageExportAlertFile123FinalCutPro { get; set; }
        public string MessageImport123FinalCutPro { get; set; }
        public string MessageFileName123FinalCutPro { get; set; }
        public string MessageFileError123FinalCutPro { get; set; }




    }
}
