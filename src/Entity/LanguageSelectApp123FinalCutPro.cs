/*
 * Lists one selectable language per row: an Int16 key, a language code and two name columns, one
 * of them marked Eng.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace FinalCutPro.Entity
{
    public class LanguageSelectApp123FinalCutPro
    {


        [Key]
        public Int16 IDLanguage123FinalCutPro { get; set; }
        public string CodeLanguage123FinalCutPro { get; set; }
        public string NameLanguageEngFinalCutPro { get; set; }
        public string NameLanguageFinalCutPro { get; set; }


    }
}
