using FinalCutPro.Entity;

namespace FinalCutPro.XML.Model
{
    /// <summary>
    /// One row of MenuLanguage.xml: the same texts as the table row they are copied into.
    /// </summary>
    public class LanguageMenuAppFinalCutPro : LanguageMenuApp123FinalCutPro
    {
    }
}
