/*
 * Concrete question-and-answer entity that adds nothing to the shared base columns.
 */
namespace FinalCutPro.Entity
{
    public class QaALanguageEngSystemFinalCutPro : IQaALanguageFinalCutPro
    {


    }
}
