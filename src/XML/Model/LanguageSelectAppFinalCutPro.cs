using FinalCutPro.Entity;

namespace FinalCutPro.XML.Model
{
    /// <summary>
    /// One row of TrLate.xml: the same fields as the table row they are copied into.
    /// </summary>
    public class LanguageSelectAppFinalCutPro : LanguageSelectApp123FinalCutPro
    {
    }
}
