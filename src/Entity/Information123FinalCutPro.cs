/*
 * Holds one record of small integer settings, keyed by an Int16 identifier, with declared defaults
 * attached as attributes.
 */
using System;
using System.ComponentModel.DataAnnotations;    //numarator
using System.ComponentModel;    //Valoare default

namespace FinalCutPro.Entity
{
    public class Information123FinalCutPro
    {
        [Key]
        public Int16 ID123FinalCutPro { get; set; }
        /// <summary>
        /// DefaultValue only describes a default and assigns nothing, so a new instance still holds
        /// 0 here until something sets 4.
        /// </summary>
        [DefaultValue(4)]
        public Int16 QaALanguageEngSystemFinalCutPro { get; set; }
        [DefaultValue(0)]
        public Int16 QaALanguageSystem2FinalCutPro { get; set; }
        [DefaultValue(0)]
        public Int16 QaALanguageSystem3FinalCutPro { get; set; }
        [DefaultValue(0)]
        public Int16 QaALanguageSystem4FinalCutPro { get; set; }
        [DefaultValue(0)]
        public Int16 QaALanguageSystem5FinalCutPro { get; set; }
        /// <summary>
        /// Unlike the Int16 fields, this value is Int32.
        /// </summary>
        [DefaultValue(0)]
        public Int32 BannerTimer { get; set; }
    }
}
