/*
 * Abstract base holding the columns shared by every question-and-answer entity: a key, category,
 * question and answer text, four counters, a time stamp and two flags.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace FinalCutPro.Entity
{
    public abstract class IQaALanguageFinalCutPro
    {

        /// <summary>
        /// By EF Core convention an int key left at 0 gets a generated value when the row is
        /// inserted.
        /// </summary>
        [Key]
        public int GUIDFinalCutPro { get; set; }
        public string CategoryFinalCutPro { get; set; }
        public string QuestionFinalCutPro { get; set; }
        public string AnswerFinalCutPro { get; set; }
        /// <summary>
        /// DefaultValue is component-model metadata; a new instance still starts with ints at 0,
        /// bools false and the DateTime at its minimum.
        /// </summary>
        [DefaultValue(0)]
        public int AgainSystem123FinalCutPro { get; set; }
        [DefaultValue(0)]
        public int HardSystem123FinalCutPro { get; set; }
        [DefaultValue(0)]
        public int EasySystem123FinalCutPro { get; set; }
        [DefaultValue(0)]
        public int ObviousSystem123FinalCutPro { get; set; }
        public DateTime LastTime123FinalCutPro { get; set; }
        [DefaultValue(false)]
        public bool TranslatedFinalCutPro { get; set; }
        public bool FirstUsedFinalCutPro { get; set; }


    }
}
