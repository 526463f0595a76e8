/*
 * Holds app-wide choices as columns: the selected menu and flashcard languages, four integers
 * named after answer buttons, two flags and a banner timer.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace FinalCutPro.Entity
{
    public class Management123FinalCutPro
    { 
        [Key]
        public Int16 ID123FinalCutPro { get; set; } 

        [DefaultValue(1)]
        public int IDSelectedLanguageMenu123FinalCutPro { get; set; } 

        [DefaultValue(1)]
        public int IDSelectedLanguageFlashcard123FinalCutPro { get; set; } 

        /// <summary>
        /// The marked defaults are 20, 2, 7 and 30 for Again, Hard, Good and Obvious; as metadata
        /// they are not applied, so a newly created row holds 0 unless code assigns them.
        /// </summary>
        [DefaultValue(20)]
        public int ButtonAgain123FinalCutPro { get; set; } 

        [DefaultValue(2)]
        public int ButtonHard123FinalCutPro { get; set; } 

        [DefaultValue(7)]
        public int ButtonGood123FinalCutPro { get; set; } 

        [DefaultValue(30)]
        public int ButtonObvious123FinalCutPro { get; set; } 

        [DefaultValue(false)] 
        public bool FirstBuild123FinalCutPro { get; set; } 

        [DefaultValue(false)] 
        public bool UserFlashcard123FinalCutPro { get; set; }
        [DefaultValue(1)]
        public int BannerTimer { get; set; }






    }
}
