using System.Collections.Generic;
using FinalCutPro.Entity;
namespace FinalCutPro
{
    public class ProductFinalCutPro
    {
        public int IdFinalCutPro { get; set; }
        public string NameFinalCutPro { get; set; }

        /// <summary>
        /// Not initialised here, so it stays null until a caller assigns it.
        /// </summary>
        public List<IQaALanguageFinalCutPro> CollectionFinalCutPro { get; set; }

    }
}
