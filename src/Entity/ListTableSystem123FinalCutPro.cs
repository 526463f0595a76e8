/*
 * Each row records up to five question-and-answer slots, numbered 1 to 5 in the column names. Each
 * slot holds a language id, a status number and a blocked flag. The slot 1 id column is named
 * differently from slots 2 to 5.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace FinalCutPro.Entity
{
    public class ListTableSystem123FinalCutPro
    {


        /// <summary>
        /// By EF Core convention this int key gets a generated value on insert when it is left at
        /// 0.
        /// </summary>
        [Key]
        public int ID123FinalCutPro { get; set; } 
        /// <summary>
        /// Only slot 1's id is marked with default 1, while slots 2 to 5 are marked 0; these are
        /// metadata only, so a new instance starts every int at 0 and every flag at false.
        /// </summary>
        [DefaultValue(1)]
        public int IDENGQaA1FinalCutPro { get; set; } 
        [DefaultValue(0)]
        public int ID1StatusFinalCutPro { get; set; } 
        public bool ID1BlockedFinalCutPro { get; set; }  
        [DefaultValue(0)]
        public int IDLanguageQaA2FinalCutPro { get; set; } 
        [DefaultValue(0)]
        public int ID2StatusFinalCutPro { get; set; } 
        public bool ID2BlockedFinalCutPro { get; set; }  
        [DefaultValue(0)]
        public int IDLanguageQaA3FinalCutPro { get; set; } 
        [DefaultValue(0)]
        public int ID3StatusFinalCutPro { get; set; } 
        public bool ID3BlockedFinalCutPro { get; set; }  
        [DefaultValue(0)]
        public int IDLanguageQaA4FinalCutPro { get; set; } 
        [DefaultValue(0)]
        public int ID4StatusFinalCutPro { get; set; } 
        public bool ID4BlockedFinalCutPro { get; set; } 
        [DefaultValue(0)]
        public int IDLanguageQaA5FinalCutPro { get; set; } 
        [DefaultValue(0)]
        public int ID5StatusFinalCutPro { get; set; } 
        public bool ID5BlockedFinalCutPro { get; set; }  





    }
}
