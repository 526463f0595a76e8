/*
 * Holds up to five question-and-answer language ids per row, like the system table but without
 * status or blocked columns. Slot 1 is marked with default 1 and the others with 0.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace FinalCutPro.Entity
{
    public class ListTableUser123FinalCutPro
    {


        [Key]
        public int ID123FinalCutPro { get; set; }
        [DefaultValue(1)]
        public int IDLanguageQaA1FinalCutPro { get; set; }
        [DefaultValue(0)]
        public int IDLanguageQaA2FinalCutPro { get; set; }
        [DefaultValue(0)]
        public int IDLanguageQaA3FinalCutPro { get; set; }
        [DefaultValue(0)]
        public int IDLanguageQaA4FinalCutPro { get; set; }
        [DefaultValue(0)]
        public int IDLanguageQaA5FinalCutPro { get; set; }





    }
}
